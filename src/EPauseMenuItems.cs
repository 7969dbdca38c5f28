/*
 * Names the two pause-menu choices: resuming or quitting.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace XmasDelivery
{
    public enum EPauseMenuItems
    {
        Resume,
        Quit
    }
}
