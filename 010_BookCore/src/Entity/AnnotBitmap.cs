/*
 * Pairs a bitmap with a type string and stores both references exactly as given.
 */
using System;
using System.Drawing;

namespace BookCore.Entity
{
    public class AnnotBitmap
    {
        public AnnotBitmap(string type, Bitmap image)
        {
            this.Type = type;
            this.Image = image;
        }
        public String Type { get; set; }
        public Bitmap Image { get; set; }
    }
}
