/*
 * Present colours. World casts ChimneyType to this enum, so both must keep the same order.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace XmasDelivery
{
    public enum PresentType
    {
        Green,
        Blue,
        Red,
        Yellow
    }
}
