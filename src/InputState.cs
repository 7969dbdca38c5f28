/*
 * Polls the keyboard, mouse and one gamepad once per frame. It keeps the previous and current
 * snapshot of each, so callers can tell an input that is held from one that changed this frame.
 * Update must run before the query methods in a frame: it shifts current into previous, reads
 * fresh state, adds to per-key and per-mouse-button hold timers, and drives controller vibration
 * from a list of timed Rumble entries. The query methods only read the snapshots Update stored, so
 * all calls between two Updates get the same answers. Gamepad sticks and triggers become digital
 * buttons through a 0.5 threshold, and the static instance field holds the last constructed
 * object.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XmasDelivery
{
    /// <summary>
    /// Update is the GameComponent override, so it runs with the game's other component updates
    /// when this component is registered; otherwise the snapshots stay at their initial values
    /// until something calls Update.
    /// </summary>
    class InputState : GameComponent
    {
        /// <summary>
        /// The float inside this Dictionary is the time in milliseconds that the key was pressed.
        /// </summary>
        private Dictionary<Keys, float> keyCache = new Dictionary<Keys, float>();

        /// <summary>
        /// The float inside this Dictionary is the time in milliseconds that the mousebutton was pressed.
        /// </summary>
        private Dictionary<MouseButtons, float> mouseCache = new Dictionary<MouseButtons, float>();

        /// <summary>
        /// The constructor sets this to the newest instance, so a second InputState replaces the
        /// first here; nothing in this class clears it.
        /// </summary>
        public static InputState instance;

        /// <summary>
        /// currentKeyState starts as the default KeyboardState with no keys down. On the first
        /// Update previousKeyState is therefore empty, and IsKeyPress reports any key held at
        /// start-up as a fresh press.
        /// </summary>
        private KeyboardState currentKeyState;
        private KeyboardState previousKeyState;

        private MouseState currentMouseState;
        private MouseState previousMouseState;
        private Vector2 mousePosition;

        /// <summary>
        /// Unlike the keyboard and mouse pairs, the constructor fills both gamepad states. A pad
        /// button already held when the game starts is therefore not reported by IsPadButtonHit on
        /// the first Update.
        /// </summary>
        private GamePadState currentGamepadState;
        private GamePadState previousGamepadState;

        /// <summary>
        /// Active vibration requests; Update adds up their motor values each frame and drops each
        /// one once its timer reaches its duration.
        /// </summary>
        private List<Rumble> rumbles = new List<Rumble>();

        /// <summary>
        /// elapsedTime is the frame time in seconds and drives the rumble timers; timeStep is the
        /// same frame time in milliseconds and is added to the hold times in keyCache and
        /// mouseCache.
        /// </summary>
        private float elapsedTime;
        private float timeStep;

        /// <summary>
        /// Chooses which controller the GamePad calls read and vibrate. It stays at its default,
        /// PlayerIndex.One, until SetPlayerIndex or a direct assignment changes it; direct
        /// assignment skips the guitar check.
        /// </summary>
        public PlayerIndex playerIndex;

        /// <summary>
        /// Only SetPlayerIndex sets this.
        /// </summary>
        public bool isUsingGuitar;

        public InputState(Game game)
            : base(game)
        {
            instance = this;
            // Reads the pad for playerIndex, which still has its default value here. A later
            // SetPlayerIndex does not re-read, so the new pad is first polled on the next Update.
            currentGamepadState = previousGamepadState = GamePad.GetState(playerIndex);
        }

        /// <summary>
        /// Switches the controller and checks the type it reports. Guitar and AlternateGuitar set
        /// isUsingGuitar; any other type matches no case and leaves the flag as it was, so in this
        /// class the flag never goes back to false.
        /// </summary>
        public void SetPlayerIndex(PlayerIndex newIndex)
        {
            playerIndex = newIndex;

            GamePadCapabilities gamepadCapabilities = GamePad.GetCapabilities(playerIndex);

            switch (gamepadCapabilities.GamePadType)
            {
                case GamePadType.Guitar:
                    isUsingGuitar = true;
                    break;
                case GamePadType.AlternateGuitar:
                    isUsingGuitar = true;
                    break;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Both values come from the same ElapsedGameTime; at 60 frames per second they are
            // about 0.0167 and 16.7.
            elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            timeStep = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // previous must be copied before the new read. If these two lines were reversed,
            // previous would equal current, and every press, release and hit test would return
            // false.
            previousKeyState = currentKeyState;
            currentKeyState = Keyboard.GetState();

            previousMouseState = currentMouseState;
            currentMouseState = Mouse.GetState();

            previousGamepadState = currentGamepadState;
            currentGamepadState = GamePad.GetState(playerIndex);

            mousePosition.X = currentMouseState.X;
            mousePosition.Y = currentMouseState.Y;

            // A held key or button counts up by timeStep each Update, from 0 again at a new press;
            // after its release the entry keeps the time it was held.
            foreach (Keys key in currentKeyState.GetPressedKeys())
                keyCache[key] = (IsKeyPress(key) ? 0f : keyCache[key]) + timeStep;

            // Every MouseButtons value is visited. A value with no case in IsMouseButtonState
            // never counts as down, so it never gets an entry. This loop, like the key loop, must
            // follow the state reads so that the press test compares this frame with the last. For
            // example, with 16.7 ms frames a button held for three Updates reads 16.7, 33.4, then
            // 50.1. It keeps 50.1 after release and restarts at 16.7 on its next press.
            foreach (MouseButtons mb in Enum.GetValues(typeof(MouseButtons)))
                if (IsMouseButtonDown(mb))
                    mouseCache[mb] = (IsMouseButtonPress(mb) ? 0f : mouseCache[mb]) + timeStep;

            // These are only assigned inside the rumble branch. When the list is empty
            // SetVibration is not called, and the pad keeps whatever values it was last given.
            float leftVibration;
            float rightVibration;

            if (rumbles.Count > 0)
            {
                leftVibration = 0f;
                rightVibration = 0f;

                // Each Rumble is an object updated in place. Finished entries add nothing, so in
                // the frame the last one ends, SetVibration receives 0 and 0, which stops the
                // motors before the list empties. For example, SetRumble(0.5f, 0.8f, 0.3f) alone
                // at 60 frames per second sends 0.8 and 0.3 for about 30 Updates, then 0 and 0 in
                // the Update where its timer reaches 0.5.
                foreach (Rumble rumble in rumbles)
                {
                    // timer grows by elapsedTime, so timer and duration are both in seconds.
                    rumble.timer += elapsedTime;

                    if (rumble.timer < rumble.duration)
                    {
                        leftVibration += rumble.lMotor;
                        rightVibration += rumble.rMotor;
                    }
                    else
                        rumble.isFinished = true;
                }

                GamePad.SetVibration(playerIndex, leftVibration, rightVibration);
                // Removal waits until after the foreach because removing from a List while
                // enumerating it throws InvalidOperationException.
                RemoveRumbles();
            }

            base.Update(gameTime);
        }

        private void RemoveRumbles()
        {
            // The index moves on only when nothing is removed, because RemoveAt shifts the next
            // element into slot i. With finished flags [true, true, false], both finished entries
            // are removed at i = 0 and the loop ends with one entry left.
            for (int i = 0; i < rumbles.Count; )
            {
                if (rumbles[i].isFinished)
                    rumbles.RemoveAt(i);
                else
                    i++;
            }
        }

        /// <summary>
        /// Cursor position from the snapshot taken in the last Update, not a live read.
        /// </summary>
        public int GetMouseX()
        {
            return currentMouseState.X;
        }

        public int GetMouseY()
        {
            return currentMouseState.Y;
        }

        /// <summary>
        /// True only in the Update where the button went from released to pressed; while it stays
        /// held, this returns false from the next Update on.
        /// </summary>
        public bool IsMouseButtonPress(MouseButtons mb)
        {
            return (IsMouseButtonDown(mb) && (IsMouseButtonState(mb, ButtonState.Released, ref previousMouseState)));
        }

        /// <summary>
        /// True only in the Update where the button went from pressed to released.
        /// </summary>
        public bool IsMouseButtonRelease(MouseButtons mb)
        {
            return (IsMouseButtonUp(mb) && (IsMouseButtonState(mb, ButtonState.Pressed, ref previousMouseState)));
        }

        public bool IsMouseButtonDown(MouseButtons mb)
        {
            return IsMouseButtonState(mb, ButtonState.Pressed, ref currentMouseState);
        }

        public bool IsMouseButtonUp(MouseButtons mb)
        {
            return IsMouseButtonState(mb, ButtonState.Released, ref currentMouseState);
        }

        /// <summary>
        /// Shared by the four mouse queries; the ref argument picks which snapshot is examined,
        /// current or previous. A MouseButtons value with no case answers false for either state,
        /// so it is neither down nor up.
        /// </summary>
        private bool IsMouseButtonState(MouseButtons mb, ButtonState state, ref MouseState mouseState)
        {
            switch (mb)
            {
                case MouseButtons.LeftButton:
                    return (mouseState.LeftButton == state);
                case MouseButtons.MiddleButton:
                    return (mouseState.MiddleButton == state);
                case MouseButtons.RightButton:
                    return (mouseState.RightButton == state);
                case MouseButtons.XButton1:
                    return (mouseState.XButton1 == state);
                case MouseButtons.XButton2:
                    return (mouseState.XButton2 == state);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Adds a request instead of replacing one, so overlapping rumbles add their motor values.
        /// Two active rumbles of 0.4 on the left motor send 0.8. duration is in seconds, and
        /// vibration begins on the next Update.
        /// </summary>
        public void SetRumble(float duration, float leftMotor, float rightMotor)
        {
            rumbles.Add(new Rumble(duration, leftMotor, rightMotor));
        }

        /// <summary>
        /// Reflects the pad as read in the last Update.
        /// </summary>
        public bool IsControllerConnected()
        {
            return currentGamepadState.IsConnected;
        }

        /// <summary>
        /// The face, shoulder, d-pad and stick-click buttons return their ButtonState. The Dig
        /// values count a stick axis or trigger as down once it passes 0.5 in the named direction;
        /// stick Y is positive upward, so LeftStickDigUp needs Left.Y above 0.5. LeftStick,
        /// RightStick, LeftTrigger, RightTrigger and any other value without a case return false.
        /// </summary>
        public bool IsPadButtonDown(PadButtons button)
        {
            switch (button)
            {
                case PadButtons.A:
                    if (currentGamepadState.Buttons.A == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.B:
                    if (currentGamepadState.Buttons.B == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.LB:
                    if (currentGamepadState.Buttons.LeftShoulder == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.RB:
                    if (currentGamepadState.Buttons.RightShoulder == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.DPadUp:
                    if (currentGamepadState.DPad.Up == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.DPadDown:
                    if (currentGamepadState.DPad.Down == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.DPadLeft:
                    if (currentGamepadState.DPad.Left == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.DPadRight:
                    if (currentGamepadState.DPad.Right == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.X:
                    if (currentGamepadState.Buttons.X == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.Y:
                    if (currentGamepadState.Buttons.Y == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.Start:
                    if (currentGamepadState.Buttons.Start == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.Select:
                    if (currentGamepadState.Buttons.Back == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.LeftStickClick:
                    if (currentGamepadState.Buttons.LeftStick == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.RightStickClick:
                    if (currentGamepadState.Buttons.RightStick == ButtonState.Pressed)
                        return true;
                    break;
                case PadButtons.BigButton:
                    if (currentGamepadState.Buttons.BigButton == ButtonState.Pressed)
                        return true;
                    break;
                // The threshold is strict: an axis at exactly 0.5 is not down here.
                case PadButtons.LeftStickDigUp:
                    if (currentGamepadState.ThumbSticks.Left.Y > 0.5f)
                        return true;
                    break;
                case PadButtons.LeftStickDigDown:
                    if (currentGamepadState.ThumbSticks.Left.Y < -0.5f)
                        return true;
                    break;
                case PadButtons.LeftStickDigLeft:
                    if (currentGamepadState.ThumbSticks.Left.X < -0.5f)
                        return true;
                    break;
                case PadButtons.LeftStickDigRight:
                    if (currentGamepadState.ThumbSticks.Left.X > 0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigUp:
                    if (currentGamepadState.ThumbSticks.Right.Y > 0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigDown:
                    if (currentGamepadState.ThumbSticks.Right.Y < -0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigLeft:
                    if (currentGamepadState.ThumbSticks.Right.X < -0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigRight:
                    if (currentGamepadState.ThumbSticks.Right.X > 0.5f)
                        return true;
                    break;
                case PadButtons.LeftTriggerDig:
                    if (currentGamepadState.Triggers.Left > 0.5f)
                        return true;
                    break;
                case PadButtons.RightTriggerDig:
                    if (currentGamepadState.Triggers.Right > 0.5f)
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Not always the negation of IsPadButtonDown. For a Dig value, an axis at exactly plus or
        /// minus 0.5 makes both methods return false. Values without a case, such as LeftStick, are
        /// neither up nor down.
        /// </summary>
        public bool IsPadButtonUp(PadButtons button)
        {
            switch (button)
            {
                case PadButtons.A:
                    if (currentGamepadState.Buttons.A == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.B:
                    if (currentGamepadState.Buttons.B == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.LB:
                    if (currentGamepadState.Buttons.LeftShoulder == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.RB:
                    if (currentGamepadState.Buttons.RightShoulder == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.DPadUp:
                    if (currentGamepadState.DPad.Up == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.DPadDown:
                    if (currentGamepadState.DPad.Down == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.DPadLeft:
                    if (currentGamepadState.DPad.Left == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.DPadRight:
                    if (currentGamepadState.DPad.Right == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.X:
                    if (currentGamepadState.Buttons.X == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.Y:
                    if (currentGamepadState.Buttons.Y == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.Start:
                    if (currentGamepadState.Buttons.Start == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.Select:
                    if (currentGamepadState.Buttons.Back == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.LeftStickClick:
                    if (currentGamepadState.Buttons.LeftStick == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.RightStickClick:
                    if (currentGamepadState.Buttons.RightStick == ButtonState.Released)
                        return true;
                    break;
                case PadButtons.BigButton:
                    if (currentGamepadState.Buttons.BigButton == ButtonState.Released)
                        return true;
                    break;
                // For LeftStickDigUp, a Left.Y of 0.3 is up, 0.7 is down, and 0.5 is neither.
                case PadButtons.LeftStickDigUp:
                    if (currentGamepadState.ThumbSticks.Left.Y < 0.5f)
                        return true;
                    break;
                case PadButtons.LeftStickDigDown:
                    if (currentGamepadState.ThumbSticks.Left.Y > -0.5f)
                        return true;
                    break;
                case PadButtons.LeftStickDigLeft:
                    if (currentGamepadState.ThumbSticks.Left.X > -0.5f)
                        return true;
                    break;
                case PadButtons.LeftStickDigRight:
                    if (currentGamepadState.ThumbSticks.Left.X < 0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigUp:
                    if (currentGamepadState.ThumbSticks.Right.Y < 0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigDown:
                    if (currentGamepadState.ThumbSticks.Right.Y > -0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigLeft:
                    if (currentGamepadState.ThumbSticks.Right.X > -0.5f)
                        return true;
                    break;
                case PadButtons.RightStickDigRight:
                    if (currentGamepadState.ThumbSticks.Right.X < 0.5f)
                        return true;
                    break;
                case PadButtons.LeftTriggerDig:
                    if (currentGamepadState.Triggers.Left < 0.5f)
                        return true;
                    break;
                case PadButtons.RightTriggerDig:
                    if (currentGamepadState.Triggers.Right < 0.5f)
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Reports a press only in the Update where it began, by comparing current with previous.
        /// For sticks and triggers the previous test is the exact complement of the down test,
        /// &lt;= 0.5 against &gt; 0.5. A stick moved from 0.5 to 0.6 therefore counts as a hit,
        /// even though IsPadButtonUp was false at 0.5.
        /// </summary>
        public bool IsPadButtonHit(PadButtons button)
        {
            switch (button)
            {
                case PadButtons.A:
                    if (currentGamepadState.Buttons.A == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.A == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.B:
                    if (currentGamepadState.Buttons.B == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.B == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.LB:
                    if (currentGamepadState.Buttons.LeftShoulder == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.LeftShoulder == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.RB:
                    if (currentGamepadState.Buttons.RightShoulder == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.RightShoulder == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.DPadUp:
                    if (currentGamepadState.DPad.Up == ButtonState.Pressed)
                        if (previousGamepadState.DPad.Up == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.DPadDown:
                    if (currentGamepadState.DPad.Down == ButtonState.Pressed)
                        if (previousGamepadState.DPad.Down == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.DPadLeft:
                    if (currentGamepadState.DPad.Left == ButtonState.Pressed)
                        if (previousGamepadState.DPad.Left == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.DPadRight:
                    if (currentGamepadState.DPad.Right == ButtonState.Pressed)
                        if (previousGamepadState.DPad.Right == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.X:
                    if (currentGamepadState.Buttons.X == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.X == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.Y:
                    if (currentGamepadState.Buttons.Y == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.Y == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.Start:
                    if (currentGamepadState.Buttons.Start == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.Start == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.Select:
                    if (currentGamepadState.Buttons.Back == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.Back == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.LeftStickClick:
                    if (currentGamepadState.Buttons.LeftStick == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.LeftStick == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.RightStickClick:
                    if (currentGamepadState.Buttons.RightStick == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.RightStick == ButtonState.Released)
                            return true;
                    break;
                case PadButtons.BigButton:
                    if (currentGamepadState.Buttons.BigButton == ButtonState.Pressed)
                        if (previousGamepadState.Buttons.BigButton == ButtonState.Released)
                            return true;
                    break;
                // To hit again, the axis must return to 0.5 or less for at least one Update; a
                // stick held past the threshold gives only one hit.
                case PadButtons.LeftStickDigUp:
                    if (currentGamepadState.ThumbSticks.Left.Y > 0.5f)
                        if (previousGamepadState.ThumbSticks.Left.Y <= 0.5f)
                            return true;
                    break;
                case PadButtons.LeftStickDigDown:
                    if (currentGamepadState.ThumbSticks.Left.Y < -0.5f)
                        if (previousGamepadState.ThumbSticks.Left.Y >= -0.5f)
                            return true;
                    break;
                case PadButtons.LeftStickDigLeft:
                    if (currentGamepadState.ThumbSticks.Left.X < -0.5f)
                        if (previousGamepadState.ThumbSticks.Left.X >= -0.5f)
                            return true;
                    break;
                case PadButtons.LeftStickDigRight:
                    if (currentGamepadState.ThumbSticks.Left.X > 0.5f)
                        if (previousGamepadState.ThumbSticks.Left.X <= 0.5f)
                            return true;
                    break;
                case PadButtons.RightStickDigUp:
                    if (currentGamepadState.ThumbSticks.Right.Y > 0.5f)
                        if (previousGamepadState.ThumbSticks.Right.Y <= 0.5f)
                            return true;
                    break;
                case PadButtons.RightStickDigDown:
                    if (currentGamepadState.ThumbSticks.Right.Y < -0.5f)
                        if (previousGamepadState.ThumbSticks.Right.Y >= -0.5f)
                            return true;
                    break;
                case PadButtons.RightStickDigLeft:
                    if (currentGamepadState.ThumbSticks.Right.X < -0.5f)
                        if (previousGamepadState.ThumbSticks.Right.X >= -0.5f)
                            return true;
                    break;
                case PadButtons.RightStickDigRight:
                    if (currentGamepadState.ThumbSticks.Right.X > 0.5f)
                        if (previousGamepadState.ThumbSticks.Right.X <= 0.5f)
                            return true;
                    break;
                case PadButtons.LeftTriggerDig:
                    if (currentGamepadState.Triggers.Left > 0.5f)
                        if (previousGamepadState.Triggers.Left <= 0.5f)
                            return true;
                    break;
                case PadButtons.RightTriggerDig:
                    if (currentGamepadState.Triggers.Right > 0.5f)
                        if (previousGamepadState.Triggers.Right <= 0.5f)
                            return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns the raw stick vector from the last Update for LeftStick or RightStick. Any other
        /// value, including the digital stick directions, gives Vector2.Zero.
        /// </summary>
        public Vector2 GetAnalogueStick(PadButtons button)
        {
            Vector2 stickPosition = Vector2.Zero;

            switch (button)
            {
                case PadButtons.LeftStick:
                    stickPosition = currentGamepadState.ThumbSticks.Left;
                    break;
                case PadButtons.RightStick:
                    stickPosition = currentGamepadState.ThumbSticks.Right;
                    break;
            }

            return stickPosition;
        }

        /// <summary>
        /// Analogue trigger amount from the last Update; only LeftTrigger and RightTrigger are
        /// read, and every other value yields 0.
        /// </summary>
        public float GetAnalogueTriggers(PadButtons button)
        {
            float triggerHeight = 0f;

            switch (button)
            {
                case PadButtons.LeftTrigger:
                    triggerHeight = currentGamepadState.Triggers.Left;
                    break;
                case PadButtons.RightTrigger:
                    triggerHeight = currentGamepadState.Triggers.Right;
                    break;
            }

            return triggerHeight;
        }

        /// <summary>
        /// Besides callers, Update uses this test to restart a key's hold time in keyCache.
        /// </summary>
        public bool IsKeyPress(Keys key)
        {
            return (currentKeyState.IsKeyDown(key) && previousKeyState.IsKeyUp(key));
        }

        public bool IsKeyRelease(Keys key)
        {
            return (currentKeyState.IsKeyUp(key) && previousKeyState.IsKeyDown(key));
        }

        public bool IsKeyDown(Keys key)
        {
            return currentKeyState.IsKeyDown(key);
        }

        public bool IsKeyUp(Keys key)
        {
            return currentKeyState.IsKeyUp(key);
        }

        /// <summary>
        /// Hold time in milliseconds: the running total while the key is held, or the length of its
        /// last hold after release. A key never seen down has no entry, and the Dictionary indexer
        /// then throws KeyNotFoundException.
        /// </summary>
        public float TimePressed(Keys key)
        {
            return keyCache[key];
        }

        /// <summary>
        /// Same rules for mouse buttons through mouseCache. A button never seen down, or a
        /// MouseButtons value with no case in IsMouseButtonState, has no entry and makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public float TimePressed(MouseButtons mb)
        {
            return mouseCache[mb];
        }
    }
}
