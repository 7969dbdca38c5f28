/*
 * Sends real key and mouse-button presses to the running game through the xdotool program and
 * checks how InputState times them. TimePressed must grow by one fixed step per frame while a key
 * or button is held. It must keep its last value after the release and start again from one step
 * at the next press.
 */
using System.Diagnostics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace XmasDelivery
{
    public class InputStateTests : GameTest
    {
        /// <summary>
        /// Real X key and button events, through xdotool, with the pointer over the game's window.
        /// </summary>
        static void Xdotool(string actions)
        {
            // 640, 360 is the centre of the 1280 by 720 window. WaitForExit makes each call finish
            // before the test goes on to wait on the game.
            Process.Start("xdotool", "mousemove 640 360 " + actions).WaitForExit();
        }

        [Fact]
        public void TimePressedCountsTheHeldTimeFromEachPressAndKeepsItAfterTheRelease()
        {
            TestGame game = new TestGame();
            InputState input = null;
            // step is one frame's duration in milliseconds, the amount each Update adds while a
            // key or button is held.
            float key = 0, mouse = 0, step = (float)game.TargetElapsedTime.TotalMilliseconds;
            int frame = 0;
            bool Held(bool down) => input.IsKeyDown(Keys.Space) == down && input.IsMouseButtonDown(MouseButtons.LeftButton) == down;
            // Two frames pass first so that the game and its input state are running before any
            // events are sent.
            game.Wait(2).Then(() => { input = game.inputState; Xdotool("keydown space mousedown 1"); }).Until(() => Held(true)).Then(() =>
            {
                key = input.TimePressed(Keys.Space);
                mouse = input.TimePressed(MouseButtons.LeftButton);
                frame = game.frames;
            }).Wait(30).Then(() =>
            {
                // One Update a frame, each of the fixed step.
                Assert.Equal(key + (game.frames - frame) * step, input.TimePressed(Keys.Space), 1);
                Assert.Equal(mouse + (game.frames - frame) * step, input.TimePressed(MouseButtons.LeftButton), 1);
                Xdotool("keyup space mouseup 1");
            }).Until(() => Held(false)).Then(() =>
            {
                key = input.TimePressed(Keys.Space);
                mouse = input.TimePressed(MouseButtons.LeftButton);
                // A value above 30 steps shows that the held time was not cleared when the key and
                // button went up.
                Assert.True(key > 30 * step && mouse > 30 * step);
            }).Wait(10).Then(() =>
            {
                Assert.Equal(key, input.TimePressed(Keys.Space));
                Assert.Equal(mouse, input.TimePressed(MouseButtons.LeftButton));
                Xdotool("keydown space");
            }).Until(() => input.IsKeyDown(Keys.Space)).Then(() =>
            {
                // A new press starts counting again from a single step rather than adding to the
                // old value.
                Assert.Equal(step, input.TimePressed(Keys.Space), 1);
                Xdotool("keyup space");
            }).Play();
        }
    }
}
