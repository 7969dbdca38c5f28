/*
 * Names the main-menu entries, from starting a game through to purchasing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace XmasDelivery
{
    public enum EMenuItems
    {
        Start,
        HowToPlay,
        Credits,
        Quit,
        Purchase
    }
}
