using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace XmasDelivery
{
    /// <summary>
    /// Controls the sounds ouputted from the game and allows for preexisting sounds to be used in the game easily. This is accessable throughout the game using it singleton
    /// methods.
    /// </summary>
    internal class SoundManager : GameComponent
    {
        public static SoundManager instance;
        private GameServiceContainer services;
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;
        private Cue cue;        

        /// <summary>
        /// Setups the manager to be accessable from its instance variable
        /// </summary>
        /// <param name="game"></param>
        /// <param name="serv"></param>
        public SoundManager(Game game, GameServiceContainer serv)
            : base(game)
        {
            instance = this;
            services = serv;
        }
        /// <summary>
        /// Initialises the audio engine and loads the audio banks
        /// </summary>
        public override void Initialize()
        {
            // Banks load from fixed paths relative to the working directory, outside the
            // ContentManager.
            audioEngine = new AudioEngine(@"Content\Audio\TFBC.xgs");
            waveBank = new WaveBank(audioEngine, @"Content\Audio\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Audio\Sound Bank.xsb");
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            //Updates the audio engine
            audioEngine.Update();                         
            base.Update(gameTime);            
        }

        /// <summary>
        ///Plays the sound with the corresponding name.
        /// </summary>
        /// <param name="name">The sound cue you wish to play</param>
        /// <returns>Returns the sound cue so you can manipulate it</returns>
        public Cue PlaySound(string name)
        {
            // Each call gets a fresh cue; the field keeps only the most recent one.
            cue = soundBank.GetCue(name);
            cue.Play();
            return cue;
        }

        /// <summary>
        /// Stops the sound playing immediately.
        /// </summary>
        /// <param name="cue"></param>
        public void StopSound(Cue cue)
        {
            // Immediate stop skips any release or fade defined for the sound.
            cue.Stop(AudioStopOptions.Immediate);
        }

        /// <summary>
        /// Pauses the sound at the current position so it can later be resumed on the next frame that the resume method is called with the sound.
        /// </summary>
        /// <param name="cue"></param>
        public void PauseSound(Cue cue)
        {
            // Only a playing cue is paused, so calling this twice is harmless.
            if (cue.IsPlaying)
                cue.Pause();
        }

        /// <summary>
        /// Resumes a paused sound.
        /// </summary>
        /// <param name="cue"></param>
        public void ResumeSound(Cue cue)
        {
            if (cue.IsPaused)
                cue.Resume();
        }

        /// <summary>
        /// Changes the volume of a category e.g music or sound fx
        /// </summary>
        /// <param name="catName"></param>
        /// <param name="vol"></param>
        public void ChangeCategoryVolume(string catName, float vol)
        {
            // Volume is clamped to 0 through 1, e.g. 1.4 becomes 1.0 and -0.2 becomes 0.
            AudioCategory ac = audioEngine.GetCategory(catName);
            
            if (vol > 1.0f)
                vol = 1.0f;
            else if (vol < 0)
                vol = 0.0f;
                        
            ac.SetVolume(vol);            
        }
    }
}
