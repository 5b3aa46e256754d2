/*
 * Holds named cells of a sprite atlas as struct values. Each entry stores a column x, a row y and
 * a size factor, plus a Sprite slot that starts null. The static fields group the cells for the
 * left wall, the right wall, balcony pieces, spikes and a feather, and the suffixes _0, _1, ...
 * name adjacent columns of one piece. The getters hand the raw values to a loader;
 * GameController's loader multiplies x, y and size by 96 pixels to cut that region from the
 * texture.
 */
using UnityEngine;

namespace Assets
{
    public struct Sprites
    {

        /// <summary>
        /// These are cell indices, not pixels: a loader that multiplies by 96 turns (14, 14) into
        /// the pixel corner (1344, 1344).
        /// </summary>
        public int x, y;
        public Sprite sprite;
        /// <summary>
        /// Scales one cell's width and height. A value of 0.5 selects a 48 by 48 pixel square at
        /// the cell's corner, and 1 selects the full 96 by 96 cell.
        /// </summary>
        public float size;
        public int getX()
        {
            return x;
        }
        public int getY()
        {
            return y; 
        }

        public float getSize()
        {
            return size;
        }

        /// <summary>
        /// A struct constructor must set every field, so sprite is cleared here explicitly; it
        /// holds a Sprite only once something assigns one later.
        /// </summary>
        public Sprites(int x, int y, float size)
        {
            this.x = x; 
            this.y = y;
            this.size = size;
            this.sprite = null;
        }

        //Left Side
        public static Sprites WALL_LEFT_0 = new Sprites(1, 14, 1);
        public static Sprites WALL_LEFT_1 = new Sprites(2, 14, 1);
        public static Sprites WALL_LEFT_2 = new Sprites(3, 14, 1);

        /// <summary>
        /// Plain wall cells are columns 1 to 3 of row 14. The shadow and two decoration variants
        /// reuse that three-column layout at columns 11 to 13, in rows 14, 13 and 8.
        /// </summary>
        public static Sprites WALL_LEFT_SHADOW_0 = new Sprites(11, 14, 1);
        public static Sprites WALL_LEFT_SHADOW_1 = new Sprites(12, 14, 1);
        public static Sprites WALL_LEFT_SHADOW_2 = new Sprites(13, 14, 1);

        public static Sprites WALL_LEFT_DEKO0_0 = new Sprites(11, 13, 1);
        public static Sprites WALL_LEFT_DEKO0_1 = new Sprites(12, 13, 1);
        public static Sprites WALL_LEFT_DEKO0_2 = new Sprites(13, 13, 1);

        public static Sprites WALL_LEFT_DEKO1_0 = new Sprites(11, 8, 1);
        public static Sprites WALL_LEFT_DEKO1_1 = new Sprites(12, 8, 1);
        public static Sprites WALL_LEFT_DEKO1_2 = new Sprites(13, 8, 1);

        /// <summary>
        /// Trumpet pieces span four columns, 28 to 31, in rows 9 and 10.
        /// </summary>
        public static Sprites WALL_LEFT_TROMPET0_0 = new Sprites(28, 9, 1);
        public static Sprites WALL_LEFT_TROMPET0_1 = new Sprites(29, 9, 1);
        public static Sprites WALL_LEFT_TROMPET0_2 = new Sprites(30, 9, 1);
        public static Sprites WALL_LEFT_TROMPET0_3 = new Sprites(31, 9, 1);
        public static Sprites WALL_LEFT_TROMPET1_1 = new Sprites(29, 10, 1);
        public static Sprites WALL_LEFT_TROMPET1_2 = new Sprites(30, 10, 1);
        public static Sprites WALL_LEFT_TROMPET1_3 = new Sprites(31, 10, 1);

        /// <summary>
        /// Balcony rows count down from row 13 to row 10 as the group number rises, at columns 44
        /// to 47. Groups 0 and 3 have three cells, and groups 1 and 2 have four.
        /// </summary>
        public static Sprites WALL_LEFT_BALCON0_0 = new Sprites(44, 13, 1);
        public static Sprites WALL_LEFT_BALCON0_1 = new Sprites(45, 13, 1);
        public static Sprites WALL_LEFT_BALCON0_2 = new Sprites(46, 13, 1);
        public static Sprites WALL_LEFT_BALCON1_0 = new Sprites(44, 12, 1);
        public static Sprites WALL_LEFT_BALCON1_1 = new Sprites(45, 12, 1);
        public static Sprites WALL_LEFT_BALCON1_2 = new Sprites(46, 12, 1);
        public static Sprites WALL_LEFT_BALCON1_3 = new Sprites(47, 12, 1);
        public static Sprites WALL_LEFT_BALCON2_0 = new Sprites(44, 11, 1);
        public static Sprites WALL_LEFT_BALCON2_1 = new Sprites(45, 11, 1);
        public static Sprites WALL_LEFT_BALCON2_2 = new Sprites(46, 11, 1);
        public static Sprites WALL_LEFT_BALCON2_3 = new Sprites(47, 11, 1);
        public static Sprites WALL_LEFT_BALCON3_0 = new Sprites(44, 10, 1);
        public static Sprites WALL_LEFT_BALCON3_1 = new Sprites(45, 10, 1);
        public static Sprites WALL_LEFT_BALCON3_2 = new Sprites(46, 10, 1);

        /// <summary>
        /// Figure cells sit in row 9, directly below the balcony rows.
        /// </summary>
        public static Sprites BALCON_FIGURE_LEFT_0 = new Sprites(44, 9, 1);
        public static Sprites BALCON_FIGURE_LEFT_1 = new Sprites(45, 9, 1);

        /// <summary>
        /// Spikes use size 0.5, so only a half-by-half corner of the cell, a quarter of its area,
        /// is taken.
        /// </summary>
        public static Sprites STING_LEFT = new Sprites(14, 14, 0.5f);
        public static Sprites STING_TOP = new Sprites(14, 13, 0.5f);

        //RIGHT SIDE
        public static Sprites WALL_RIGHT_0 = new Sprites(16, 13, 1);
        public static Sprites WALL_RIGHT_1 = new Sprites(17, 13, 1);
        public static Sprites WALL_RIGHT_2 = new Sprites(18, 13, 1);

        /// <summary>
        /// The right side uses columns 16 to 18, with its plain, shadow and two decoration rows
        /// running from row 13 down to row 10.
        /// </summary>
        public static Sprites WALL_RIGHT_SHADOW_0 = new Sprites(16, 12, 1);
        public static Sprites WALL_RIGHT_SHADOW_1 = new Sprites(17, 12, 1);
        public static Sprites WALL_RIGHT_SHADOW_2 = new Sprites(18, 12, 1);

        public static Sprites WALL_RIGHT_DEKO0_0 = new Sprites(16, 11, 1);
        public static Sprites WALL_RIGHT_DEKO0_1 = new Sprites(17, 11, 1);
        public static Sprites WALL_RIGHT_DEKO0_2 = new Sprites(18, 11, 1);

        public static Sprites WALL_RIGHT_DEKO1_0 = new Sprites(16, 10, 1);
        public static Sprites WALL_RIGHT_DEKO1_1 = new Sprites(17, 10, 1);
        public static Sprites WALL_RIGHT_DEKO1_2 = new Sprites(18, 10, 1);

        /// <summary>
        /// The right trumpet's columns 25 to 28 overlap the left trumpet's first column, so
        /// WALL_RIGHT_TROMPET0_3 and WALL_LEFT_TROMPET0_0 name the same cell (28, 9).
        /// </summary>
        public static Sprites WALL_RIGHT_TROMPET0_0 = new Sprites(25, 9, 1);
        public static Sprites WALL_RIGHT_TROMPET0_1 = new Sprites(26, 9, 1);
        public static Sprites WALL_RIGHT_TROMPET0_2 = new Sprites(27, 9, 1);
        public static Sprites WALL_RIGHT_TROMPET0_3 = new Sprites(28, 9, 1);
        public static Sprites WALL_RIGHT_TROMPET1_0 = new Sprites(25, 10, 1);
        public static Sprites WALL_RIGHT_TROMPET1_1 = new Sprites(26, 10, 1);
        public static Sprites WALL_RIGHT_TROMPET1_2 = new Sprites(27, 10, 1);
        public static Sprites WALL_RIGHT_TROMPET1_3 = new Sprites(28, 10, 1);

        /// <summary>
        /// Right balcony cells sit one column to the right of the left ones, at columns 45 to 48,
        /// so several left and right entries share a cell, such as (45, 13).
        /// </summary>
        public static Sprites WALL_RIGHT_BALCON0_0 = new Sprites(45, 13, 1);
        public static Sprites WALL_RIGHT_BALCON0_1 = new Sprites(46, 13, 1);
        public static Sprites WALL_RIGHT_BALCON0_2 = new Sprites(47, 13, 1);
        public static Sprites WALL_RIGHT_BALCON0_3 = new Sprites(48, 13, 1);
        public static Sprites WALL_RIGHT_BALCON1_0 = new Sprites(45, 12, 1);
        public static Sprites WALL_RIGHT_BALCON1_1 = new Sprites(46, 12, 1);
        public static Sprites WALL_RIGHT_BALCON1_2 = new Sprites(47, 12, 1);
        public static Sprites WALL_RIGHT_BALCON1_3 = new Sprites(48, 12, 1);
        public static Sprites WALL_RIGHT_BALCON2_0 = new Sprites(45, 11, 1);
        public static Sprites WALL_RIGHT_BALCON2_1 = new Sprites(46, 11, 1);
        public static Sprites WALL_RIGHT_BALCON2_2 = new Sprites(47, 11, 1);
        public static Sprites WALL_RIGHT_BALCON2_3 = new Sprites(48, 11, 1);
        public static Sprites WALL_RIGHT_BALCON3_0 = new Sprites(45, 10, 1);
        public static Sprites WALL_RIGHT_BALCON3_1 = new Sprites(46, 10, 1);
        public static Sprites WALL_RIGHT_BALCON3_2 = new Sprites(47, 10, 1);
        public static Sprites WALL_RIGHT_BALCON3_3 = new Sprites(48, 10, 1);

        public static Sprites BALCON_FIGURE_RIGHT_0 = new Sprites(45, 9, 1);
        public static Sprites BALCON_FIGURE_RIGHT_1 = new Sprites(46, 9, 1); 

        /// <summary>
        /// Half-size like the left spike, taken from column 17 of row 14.
        /// </summary>
        public static Sprites STING_RIGHT = new Sprites(17, 14, 0.5f);


        //Happy indicators
        public static Sprites FEATHER = new Sprites(32, 23, 0.5f);
    }   
}
