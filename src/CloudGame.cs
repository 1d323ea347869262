using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Clouds
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class CloudGame : Microsoft.Xna.Framework.Game
    {
        
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        Random rand = new Random();

        // declare variables here
        int noOfSprites = 20;
        List<ISprite> gameSprites = new List<ISprite>();

        public BlackCloud PlayerCloud;
        Vector2 playerSpeed = new Vector2(3, 3);

        public SoundEffect PopSound;

        SpriteFont messageFont;
        public int GameScore = 0;

        KillerCloud killer;
        Vector2 killerCloudSpeed = new Vector2(1.5f, 1.5f);

        public KeyboardState CurrentKeyboardState;

        public interface ISprite
        {
            //Interface methods not implementations
            void Draw(CloudGame game);
            void Update(CloudGame game);
        }


        public CloudGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // define rectangle
            Texture2D cloudTexture = Content.Load<Texture2D>("Cloud");
            // Rectangle is a struct, so each cloud gets its own copy of this texture-sized
            // rectangle.
            Rectangle cloudRectangle = new Rectangle(0, 0, cloudTexture.Width, cloudTexture.Height);

            PopSound = Content.Load<SoundEffect>("Pop");
            messageFont = Content.Load<SpriteFont>("ScoreFont");

            // for each sprite we wish to create...
            for (var i = 0; i < noOfSprites; i++)
            {
                // get random position in view window
                Vector2 cloudPosition = new Vector2(rand.Next(GraphicsDevice.Viewport.Width), rand.Next(GraphicsDevice.Viewport.Height));

                // we want our clouds to travel horizontally only therefore we need a speed vector with a zero y value
                Vector2 cloudSpeed = new Vector2(i / 6f, 0);

                // instantiate cloud object
                Cloud newCloud = new Cloud(cloudTexture, cloudRectangle, cloudPosition, cloudSpeed);
                // add cloud to the game
                gameSprites.Add(newCloud);
            }

            //create player and add to list of game sprites
            PlayerCloud = new BlackCloud(cloudTexture, cloudRectangle, Vector2.Zero, playerSpeed);
            killer = new KillerCloud(cloudTexture, cloudRectangle, new Vector2(200, 200), killerCloudSpeed);
            // The red cloud and the player go after the white clouds, so they are drawn on top of
            // them. The player comes last, so the red cloud chases its position from the previous
            // frame.
            gameSprites.Add(killer);
            gameSprites.Add(PlayerCloud);
        }



        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        /// 
        protected override void Update(GameTime gameTime)
        {
            

            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) this.Exit();

            // The keyboard is read once per frame, so every sprite's Update sees the same key
            // state.
            CurrentKeyboardState = Keyboard.GetState();

            foreach (ISprite sprite in gameSprites)
            {
                sprite.Update(this);
            }

            base.Update(gameTime);
        }



        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // Use the Begin method on SpriteBatch
            // Draw a sprite using the Draw method
            // Use the End method on spriteBatch
            spriteBatch.Begin();

            foreach (ISprite sprite in gameSprites)
            {
                sprite.Draw(this);
            }


            // The score is drawn after the sprites so clouds never cover it.
            spriteBatch.DrawString(messageFont, "Score: " + GameScore.ToString(), new Vector2(100, 100), Color.White);

            spriteBatch.End();

            base.Draw(gameTime);
        }

        

        //Declare the cloud class
        public class Cloud : ISprite
        {
            public Texture2D CloudTexture;
            public Vector2 CloudPosition;
            public Rectangle CloudRectangle;
            public Vector2 CloudSpeed;

            /// <summary>
            /// A popped cloud stays in the list, but Draw and Update return at once, so each white
            /// cloud can score only once (at most 20 points with 20 clouds).
            /// </summary>
            bool CloudPopped = false;

            public virtual void Draw(CloudGame game)
            {
                if (CloudPopped) return;
                //when drawing we use spritebatch
                game.spriteBatch.Draw(CloudTexture, CloudRectangle, Color.White);
            }

            public virtual void Update(CloudGame game)
            {
                if (CloudPopped) return;

                // White clouds are updated before the player in the list, so this tests the
                // player's rectangle from the previous frame.
                if (CloudRectangle.Intersects(game.PlayerCloud.CloudRectangle))
                {
                    game.PopSound.Play();
                    CloudPopped = true;
                    game.GameScore = game.GameScore + 1;
                    return;
                }

                CloudPosition += CloudSpeed;

                //if i need to blink back to other side of screen when moving off
                if (CloudPosition.X > game.GraphicsDevice.Viewport.Width)
                    CloudPosition.X = -CloudTexture.Width;

                // The position stays a float so fractional speeds add up; the rectangle holds the
                // rounded copy used for drawing and collision.
                CloudRectangle.X = (int)Math.Round(CloudPosition.X);
                CloudRectangle.Y = (int)Math.Round(CloudPosition.Y);
            }

            public Cloud(Texture2D inTexture, Rectangle inRectangle, Vector2 inPosition, Vector2 inSpeed)
            {
                CloudTexture = inTexture;
                CloudRectangle = inRectangle;
                CloudPosition = inPosition;
                CloudSpeed = inSpeed;

                //when creating we round it as int which is ok for colllision detection
                CloudRectangle.X = (int)Math.Round(CloudPosition.X);
                CloudRectangle.Y = (int)Math.Round(CloudPosition.Y);
            }
        }


        public class BlackCloud : Cloud
        {
            public override void Draw(CloudGame game)
            {
                // get spritebatch from game canvas
                game.spriteBatch.Draw(CloudTexture, CloudRectangle, Color.DarkGray);
            }

            /// <summary>
            /// This override never runs the base intersection test, which would otherwise find the
            /// player hitting its own rectangle and pop it.
            /// </summary>
            public override void Update(CloudGame game)
            {
                // zero vector intital 
                Vector2 deltaPosition = Vector2.Zero;

                // if we press the key we move in the right way
                if (game.CurrentKeyboardState.IsKeyDown(Keys.Right))
                {
                    deltaPosition.X = CloudSpeed.X;
                }

                if (game.CurrentKeyboardState.IsKeyDown(Keys.Left))
                {
                    // When Right and Left are both held, Left wins because it is assigned later.
                    // Up wins over Down the same way.
                    deltaPosition.X = -CloudSpeed.X;
                }

                if (game.CurrentKeyboardState.IsKeyDown(Keys.Down))
                {
                    deltaPosition.Y = CloudSpeed.Y;
                }

                if (game.CurrentKeyboardState.IsKeyDown(Keys.Up))
                {
                    deltaPosition.Y = -CloudSpeed.Y;
                }

                // increment deltaPosition with player sprite and update the rectangle coordinates
                CloudPosition += deltaPosition;
                CloudRectangle.X = (int)Math.Round(CloudPosition.X);
                CloudRectangle.Y = (int)Math.Round(CloudPosition.Y);
            }

            public BlackCloud(Texture2D inTexture, Rectangle inRectangle, Vector2 inPosition, Vector2 inSpeed)
                : base(inTexture, inRectangle, inPosition, inSpeed)
            {
                
            }
        }

        public class KillerCloud : Cloud
        {
            public KillerCloud(Texture2D inTexture, Rectangle inRectangle, Vector2 inPosition, Vector2 inSpeed)
                :base(inTexture, inRectangle, inPosition, inSpeed)
            {

            }

            public override void Draw(CloudGame game)
            {
                game.spriteBatch.Draw(CloudTexture, CloudRectangle, Color.Red);
            }

            /// <summary>
            /// Overriding Update keeps the red cloud out of the base pop test, so touching the
            /// player never pops it or scores.
            /// </summary>
            public override void Update(CloudGame game)
            {
                Vector2 deltaPosition = Vector2.Zero;

                // Each axis always moves a full step, so the red cloud only goes diagonally. On a
                // tied coordinate it steps negative, then jitters by 1.5 around the player's
                // value.
                if (game.PlayerCloud.CloudPosition.X > CloudPosition.X )
                    deltaPosition.X += game.killerCloudSpeed.X;
                else
                    deltaPosition.X -= game.killerCloudSpeed.X;

                if(game.PlayerCloud.CloudPosition.Y > CloudPosition.Y)
                    deltaPosition.Y += game.killerCloudSpeed.Y;
                else
                    deltaPosition.Y -= game.killerCloudSpeed.Y;

                CloudPosition += deltaPosition;
                CloudRectangle.X = (int)Math.Round(CloudPosition.X);
                CloudRectangle.Y = (int)Math.Round(CloudPosition.Y);
            }
        }
    }
}
