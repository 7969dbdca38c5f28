/*
 * Fades a logo in and out once, then advances currentStage. Update drives the timer, and the owner
 * must call Draw itself inside an open SpriteBatch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace XmasDelivery
{
  internal class SplashMenu : GameComponent
  {
    GameServiceContainer services;
    ContentManager content;
    public ContentManager Content { get { return content; } }
    float timer = 0.01f;
    bool firstHalf = true;

    Texture2D logo;
    public SplashStage currentStage;
    public SplashMenu(Game game, GameServiceContainer serv)
      : base(game)
    {
      services = serv;
      content = new ContentManager(serv, "Content");
    }
    public override void Initialize()
    {
      logo = Content.Load<Texture2D>("Menu/TORBENIA_Christmas");
      base.Initialize();
    }
    public override void Update(GameTime gameTime)
    {
      float dt = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
      if (currentStage == SplashStage.Logo)
      {
        if (firstHalf)
          timer += dt;
        else
          timer -= dt;
        // timer counts milliseconds up past 1500, then back down to zero.
        if (timer >= 1500)
          firstHalf = false;
        if (timer <= 0)
        {
          firstHalf = true;
          timer = 0;
          // Moves to the next SplashStage value, which ends the logo phase.
          currentStage++;
        }
      }
      base.Update(gameTime);
    }
    public void Draw(GameTime gt, SpriteBatch sb)
    {
      // Alpha is timer/1000, which the float Color constructor clamps to 1, so the logo stays
      // fully opaque from 1000 ms up to the peak and back down.
      if (currentStage == SplashStage.Logo)
        sb.Draw(logo, new Vector2(640 - logo.Width / 2, 360 - logo.Height / 2), new Color(255f, 255f, 255f, timer / 1000));
    }
  }
}
