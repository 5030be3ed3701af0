using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace FrogSplash
{
    /// <summary>
    /// A thin line from EndPointOne to EndPointTwo, drawn by stretching and turning a 1x1 white
    /// square. The square is static so other screens can tint it to fill rectangles.
    /// </summary>
    class Line
    {
        public static Texture2D mSquare;
        public Vector2 EndPointOne;
        public Vector2 EndPointTwo;
        public Color LineColor = Color.White;

        public Line(Vector2 theEndPointOne, Vector2 theEndPointTwo, ContentManager theContent)
        {
            EndPointOne = theEndPointOne;
            EndPointTwo = theEndPointTwo;
            mSquare = theContent.Load<Texture2D>("Square");
        }

        public void Draw(SpriteBatch theBatch)
        {
            Vector2 aDistance = EndPointTwo - EndPointOne;
            float aAngle = (float)Math.Atan2(aDistance.Y, aDistance.X);
            theBatch.Draw(mSquare, EndPointOne, null, LineColor, aAngle, Vector2.Zero,
                new Vector2(aDistance.Length(), 2), SpriteEffects.None, 0);
        }
    }
}
