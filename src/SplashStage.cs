/*
 * Names the splash sequence's stages: showing the logo, then ending the splash.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;

namespace XmasDelivery
{
    public enum SplashStage
    {
        Logo,
        EndSplash
    }
}
