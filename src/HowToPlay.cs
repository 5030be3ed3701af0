/*
 * Draws a controller help screen. It shows a background, a controller picture centred on screen,
 * and, for each button whose public label string is not empty, a black leader line with that label
 * beside it. Callers set the label fields after construction, so Draw recomputes the image
 * positions and rebuilds every leader line on each call. The top view of the controller is hidden
 * when all four shoulder and trigger labels are empty; the front view is then centred alone and
 * every line moves up 100 pixels. The line coordinates are fixed pixel positions for a 1280x720
 * screen, not values derived from the viewport.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace FrogSplash
{
    class HowToPlay
    {
        private Texture2D mControllerFront;
        private Texture2D mControllerTop;
        public string DPadText = string.Empty;
        public string LeftThumbStickText = string.Empty;
        public string RightThumbStickText = string.Empty;
        public string LeftShoulderText = string.Empty;
        public string RightShoulderText = string.Empty;
        public string LeftTriggerText = string.Empty;
        public string RightTriggerText = string.Empty;
        public string BackButtonText = string.Empty;
        public string StartButtonText = string.Empty;
        public string AButtonText = string.Empty;
        public string BButtonText = string.Empty;
        public string XButtonText = string.Empty;
        public string YButtonText = string.Empty;
        private Viewport mViewport;
        private ContentManager mContent;
        private Vector2 mControllerFrontPosition;
        private Vector2 mControllerTopPosition;
        private SpriteFont mControllerText;
        /// <summary>
        /// Decides whether the top view is drawn. PositionControllerImages sets it, and
        /// InitializeControllerLines reads it, so that order must be kept.
        /// </summary>
        private bool mIsControllerTopDisplayed = true;
        /// <summary>
        /// One leader line per button. Each label is anchored to its line's EndPointOne.
        /// </summary>
        private Dictionary<Buttons, Line> mControllerLines;
        Texture2D mbgcolor;

        /// <summary>
        /// Every label is still empty at this point, so the first layout hides the top view. Draw
        /// redoes the layout once labels have been set.
        /// </summary>
        public HowToPlay(ContentManager theContent, Viewport theViewport, GraphicsDevice theGraphicsDevice)
        {
            mViewport = theViewport;
            mContent = theContent;
            mControllerFront = theContent.Load<Texture2D>("con_front_ortho");
            mControllerTop = theContent.Load<Texture2D>("con_top_ortho");
            mControllerText = theContent.Load<SpriteFont>("ControllerText");
            mbgcolor = theContent.Load<Texture2D>("bgcolor");
            PositionControllerImages();          
            InitializeControllerLines();
        }

        /// <summary>
        /// Stacks the top view, a 20-pixel gap and the front view, and centres the stack on the
        /// viewport both horizontally and vertically.
        /// </summary>
        private void PositionControllerImages()
        {
            //Are we drawing the controller top?
            mIsControllerTopDisplayed = true;
            if ((LeftShoulderText == string.Empty && RightShoulderText == string.Empty) && (LeftTriggerText == string.Empty && RightTriggerText == string.Empty))
            {
                mIsControllerTopDisplayed = false;
            }
            int nControllerTopHeight = 0;
            if (mIsControllerTopDisplayed)
                nControllerTopHeight = mControllerTop.Height;
            // All the operands are integers, so the division truncates before the result is stored
            // as a float. For example, a 720-pixel viewport with a 200-pixel top and a 400-pixel
            // front gives (720 - 620) / 2 = 50. The top view then sits at Y 50 and the front view
            // at 50 + 200 + 20 = 270.
            float nVSpaceCenter = (mViewport.Height - (nControllerTopHeight + mControllerFront.Height + 20)) / 2;
            mControllerFrontPosition.X = (mViewport.Width - mControllerFront.Width) / 2;
            mControllerTopPosition.X = (mViewport.Width - mControllerTop.Width) / 2;
            mControllerTopPosition.Y = nVSpaceCenter;
            mControllerFrontPosition.Y = nControllerTopHeight + mControllerTopPosition.Y + 20;

        }

        /// <summary>
        /// Builds a new dictionary on every call, so the Add calls never meet a duplicate key.
        /// </summary>
        private void InitializeControllerLines()
        {
            int nHeightAdjustWhenControllerTopOff = 0;
            if (!mIsControllerTopDisplayed)
                nHeightAdjustWhenControllerTopOff = 100;
            mControllerLines = new Dictionary<Buttons, Line>();
            // The DPadDown key stands for the whole directional pad, since DPadText is drawn
            // against it.
            mControllerLines.Add(Buttons.DPadDown, new Line(new Vector2(279,468 - nHeightAdjustWhenControllerTopOff), new Vector2(565,468 - nHeightAdjustWhenControllerTopOff),mContent));
            mControllerLines.Add(Buttons.X, new Line(new Vector2(896, 345 - nHeightAdjustWhenControllerTopOff), new Vector2(740, 385 -nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.Y, new Line(new Vector2(896, 305 - nHeightAdjustWhenControllerTopOff), new Vector2(777, 350 -nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.A, new Line(new Vector2(896, 425 -nHeightAdjustWhenControllerTopOff), new Vector2(776, 425 -nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.B, new Line(new Vector2(896, 385 - nHeightAdjustWhenControllerTopOff), new Vector2(815, 385 - nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.Back, new Line(new Vector2(420, 270 - nHeightAdjustWhenControllerTopOff), new Vector2(590, 390 - nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.Start, new Line(new Vector2(860, 270 - nHeightAdjustWhenControllerTopOff), new Vector2(690, 390 - nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.LeftStick, new Line(new Vector2(380, 390 - nHeightAdjustWhenControllerTopOff), new Vector2(505, 390 - nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.RightStick, new Line(new Vector2(928, 470 - nHeightAdjustWhenControllerTopOff), new Vector2(703, 470 - nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.LeftShoulder, new Line(new Vector2(335, 208 - nHeightAdjustWhenControllerTopOff), new Vector2(495, 208 - nHeightAdjustWhenControllerTopOff),mContent));
            mControllerLines.Add(Buttons.RightShoulder, new Line(new Vector2(940, 208 - nHeightAdjustWhenControllerTopOff), new Vector2(780, 208 - nHeightAdjustWhenControllerTopOff),mContent));
            mControllerLines.Add(Buttons.LeftTrigger, new Line(new Vector2(350, 150 - nHeightAdjustWhenControllerTopOff), new Vector2(510, 150 - nHeightAdjustWhenControllerTopOff), mContent));
            mControllerLines.Add(Buttons.RightTrigger, new Line(new Vector2(925, 150 - nHeightAdjustWhenControllerTopOff), new Vector2(765, 150 - nHeightAdjustWhenControllerTopOff), mContent));
        }

        /// <summary>
        /// Runs the layout steps before drawing because a label may have changed since the last
        /// frame.
        /// </summary>
        public void Draw(SpriteBatch theBatch)
        {
            // The background always covers 1280x720, whatever size the viewport has.
            theBatch.Draw(mbgcolor, new Rectangle(0, 0, 1280, 720), Color.White);
            PositionControllerImages();
            InitializeControllerLines();
            if (mIsControllerTopDisplayed)
                theBatch.Draw(mControllerTop, mControllerTopPosition, Color.White);
            theBatch.Draw(mControllerFront, mControllerFrontPosition, Color.White);
            DrawControllerText(DPadText, Buttons.DPadDown, theBatch,true);
            DrawControllerText(AButtonText, Buttons.A, theBatch,false);
            DrawControllerText(BButtonText, Buttons.B, theBatch, false);
            DrawControllerText(XButtonText, Buttons.X, theBatch, false);
            DrawControllerText(YButtonText, Buttons.Y, theBatch, false);
            DrawControllerText(LeftThumbStickText, Buttons.LeftStick, theBatch, true);
            DrawControllerText(RightThumbStickText, Buttons.RightStick, theBatch, false);
            DrawControllerText(LeftTriggerText, Buttons.LeftTrigger, theBatch, true);
            DrawControllerText(RightTriggerText, Buttons.RightTrigger, theBatch, false);
            DrawControllerText(LeftShoulderText, Buttons.LeftShoulder, theBatch, true);
            DrawControllerText(RightShoulderText, Buttons.RightShoulder, theBatch, false);
            DrawControllerText(BackButtonText, Buttons.Back, theBatch, true);
            DrawControllerText(StartButtonText, Buttons.Start, theBatch, false);
            // Button prompts drawn with textures and a font kept on Play: B for Instructions on
            // the left and A for Continue on the right.
            theBatch.Draw(Play.m_objButtonB, new Rectangle(230, 500, 80, 80), Color.White);
            theBatch.DrawString(Play.m_objPlayScreen, "Instructions", new Vector2( 150.0f, 590.0f), Color.Black);
            theBatch.Draw(Play.m_objButtonA, new Rectangle(940, 500, 80, 80), Color.White);
            theBatch.DrawString(Play.m_objPlayScreen , "Continue", new Vector2(900.0f,590.0f), Color.Black);
        }

        /// <summary>
        /// Draws nothing when the label is empty. The isLeft flag chooses which side of the line's
        /// first endpoint the text sits on.
        /// </summary>
        private void DrawControllerText(string theButtonText, Buttons theButton, SpriteBatch theBatch,bool isLeft)
        {

            if (theButtonText != string.Empty)
            {
                // The colour is set to black again on every draw, before the line is drawn.
                mControllerLines[theButton].LineColor = Color.Black;
                mControllerLines[theButton].Draw(theBatch);
                int nStartX = 0;
                if (isLeft)
                {
                    // Left-side labels end at the endpoint. For example, a 120-pixel-wide label on
                    // the DPad line, whose first endpoint is at X 279, starts at X 159.
                    nStartX = (int)mControllerLines[theButton].EndPointOne.X - (int)mControllerText.MeasureString(theButtonText).X;
                }
                else
                {
                  nStartX = (int)mControllerLines[theButton].EndPointOne.X;
                }
                // Centres the text vertically on the endpoint by moving it up by half the measured
                // text height.
                int nStartY = (int)mControllerLines[theButton].EndPointOne.Y - (int)(mControllerText.MeasureString(theButtonText).Y / 2.0f);
                theBatch.DrawString(mControllerText, theButtonText, new Vector2(nStartX, nStartY),Color.Black);
            }
          
           
        }

    }
}
