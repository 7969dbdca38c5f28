/*
 * Names the top-level screens the game can be in, from the splash menu through play to statistics.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace XmasDelivery
{
    public enum GameState
    {
        SplashMenu,
        MainMenu,
        Credits,
        World,
        StatsScreen
    }
}
