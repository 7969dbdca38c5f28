/*
 * Holds one controller vibration request: a duration and left and right motor strengths, plus a
 * timer and a finished flag that start at zero and false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XmasDelivery
{
  class Rumble
  {
    public float duration;
    public float lMotor;
    public float rMotor;
    public float timer;
    public bool isFinished;

    public Rumble(float d, float lM, float rM)
    {
      timer = 0.0f;
      isFinished = false;
      duration = d;
      lMotor = lM;
      rMotor = rM;
    }
  }
}
