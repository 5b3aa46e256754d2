/*
 * Maps named pieces of the level art to cells of a 96-pixel sprite atlas, each holding a column, a
 * row, a size in cells and a cached Sprite. GameController.loadSprite reads x, y and size through
 * the getters, cuts the matching square from the texture, and stores the result in the public
 * sprite field of that same instance. The static entries are class instances, so every object
 * placed with one entry shares that one cached Sprite. Suffix numbers name adjacent columns, and
 * the group numbers name stacked rows of one wall piece.
 */
using UnityEngine;

namespace Assets {
    public class Sprites {
        /// <summary>
        /// Column and row are given in whole cells. loadSprite scales them by 96, so (35, 13)
        /// starts at pixel (3360, 1248).
        /// </summary>
        private int x;
        private int y;
        /// <summary>
        /// Width and height in cells; the loader cuts a square of 96 times size pixels.
        /// </summary>
        private int size;

        /// <summary>
        /// Starts null and is set the first time loadSprite sees this entry. Assigning it anywhere
        /// else changes what every later lookup of the entry returns.
        /// </summary>
        public Sprite sprite;
        
        /// <summary>
        /// Single-cell entry, the common case.
        /// </summary>
        public Sprites(int x, int y) {
            this.x = x;
            this.y = y;
            size = 1; 
        }

        public Sprites(int x, int y, int size) {
            this.x = x;
            this.y = y;
            this.size = size;
        }

        public int getX() {
            return x;
        }

        public int getY() {
            return y;
        }

        public int getSize() {
            return size;
        }

        /// <summary>
        /// Left wall in columns 1 to 3: row 0 is the shadow, row 1 is plain, and rows 2 and 3 are
        /// decorations. GameController places _0 at minX, the outer edge.
        /// </summary>
        public static Sprites WALL_LEFT_0 = new Sprites(1, 1);
        public static Sprites WALL_LEFT_1 = new Sprites(2, 1);
        public static Sprites WALL_LEFT_2 = new Sprites(3, 1);

        public static Sprites WALL_LEFT_SHADOW_0 = new Sprites(1, 0);
        public static Sprites WALL_LEFT_SHADOW_1 = new Sprites(2, 0);
        public static Sprites WALL_LEFT_SHADOW_2 = new Sprites(3, 0);

        public static Sprites WALL_LEFT_DEKO0_0 = new Sprites(1, 2);
        public static Sprites WALL_LEFT_DEKO0_1 = new Sprites(2, 2);
        public static Sprites WALL_LEFT_DEKO0_2 = new Sprites(3, 2);

        public static Sprites WALL_LEFT_DEKO1_0 = new Sprites(1, 3);
        public static Sprites WALL_LEFT_DEKO1_1 = new Sprites(2, 3);
        public static Sprites WALL_LEFT_DEKO1_2 = new Sprites(3, 3);

        /// <summary>
        /// Trumpet rows 5 and 6 use four columns. GameController puts column 4 at minX + 3 with no
        /// collider, and the top one of those tiles also gets the Trompet component.
        /// </summary>
        public static Sprites WALL_LEFT_TROMPET0_0 = new Sprites(1, 5);
        public static Sprites WALL_LEFT_TROMPET0_1 = new Sprites(2, 5);
        public static Sprites WALL_LEFT_TROMPET0_2 = new Sprites(3, 5);
        public static Sprites WALL_LEFT_TROMPET0_3 = new Sprites(4, 5);

        public static Sprites WALL_LEFT_TROMPET1_0 = new Sprites(1, 6);
        public static Sprites WALL_LEFT_TROMPET1_1 = new Sprites(2, 6);
        public static Sprites WALL_LEFT_TROMPET1_2 = new Sprites(3, 6);
        public static Sprites WALL_LEFT_TROMPET1_3 = new Sprites(4, 6);

        /// <summary>
        /// Balcony rows 7 to 10. GameController repeats the fourth-column cells BALCON1_3 and
        /// BALCON2_3 across the bridge that sticks out from the wall.
        /// </summary>
        public static Sprites WALL_LEFT_BALCON0_0 = new Sprites(1, 7);
        public static Sprites WALL_LEFT_BALCON0_1 = new Sprites(2, 7);
        public static Sprites WALL_LEFT_BALCON0_2 = new Sprites(3, 7);

        public static Sprites WALL_LEFT_BALCON1_0 = new Sprites(1, 8);
        public static Sprites WALL_LEFT_BALCON1_1 = new Sprites(2, 8);
        public static Sprites WALL_LEFT_BALCON1_2 = new Sprites(3, 8);
        public static Sprites WALL_LEFT_BALCON1_3 = new Sprites(4, 8);

        public static Sprites WALL_LEFT_BALCON2_0 = new Sprites(1, 9);
        public static Sprites WALL_LEFT_BALCON2_1 = new Sprites(2, 9);
        public static Sprites WALL_LEFT_BALCON2_2 = new Sprites(3, 9);
        public static Sprites WALL_LEFT_BALCON2_3 = new Sprites(4, 9);

        public static Sprites WALL_LEFT_BALCON3_0 = new Sprites(1, 10);
        public static Sprites WALL_LEFT_BALCON3_1 = new Sprites(2, 10);
        public static Sprites WALL_LEFT_BALCON3_2 = new Sprites(3, 10);

        /// <summary>
        /// Ending pieces sit in rows 13 and 14 of the same three columns.
        /// </summary>
        public static Sprites WALL_LEFT_ENDING0_0 = new Sprites(1, 13);
        public static Sprites WALL_LEFT_ENDING0_1 = new Sprites(2, 13);
        public static Sprites WALL_LEFT_ENDING0_2 = new Sprites(3, 13);

        public static Sprites WALL_LEFT_ENDING1_0 = new Sprites(1, 14);
        public static Sprites WALL_LEFT_ENDING1_1 = new Sprites(2, 14);
        public static Sprites WALL_LEFT_ENDING1_2 = new Sprites(3, 14);

        /// <summary>
        /// The right wall mirrors the left at columns 35 to 37; _0 is placed at maxX - 2 and _2 at
        /// maxX, the outer edge.
        /// </summary>
        public static Sprites WALL_RIGHT_0 = new Sprites(35, 1);
        public static Sprites WALL_RIGHT_1 = new Sprites(36, 1);
        public static Sprites WALL_RIGHT_2 = new Sprites(37, 1);

        public static Sprites WALL_RIGHT_SHADOW_0 = new Sprites(35, 0);
        public static Sprites WALL_RIGHT_SHADOW_1 = new Sprites(36, 0);
        public static Sprites WALL_RIGHT_SHADOW_2 = new Sprites(37, 0);

        public static Sprites WALL_RIGHT_DEKO0_0 = new Sprites(35, 2);
        public static Sprites WALL_RIGHT_DEKO0_1 = new Sprites(36, 2);
        public static Sprites WALL_RIGHT_DEKO0_2 = new Sprites(37, 2);

        public static Sprites WALL_RIGHT_DEKO1_0 = new Sprites(35, 3);
        public static Sprites WALL_RIGHT_DEKO1_1 = new Sprites(36, 3);
        public static Sprites WALL_RIGHT_DEKO1_2 = new Sprites(37, 3);

        /// <summary>
        /// The right trumpet adds column 34 in front of the wall. TROMPET0_0 and TROMPET1_0 go at
        /// maxX - 3 without a collider.
        /// </summary>
        public static Sprites WALL_RIGHT_TROMPET0_0 = new Sprites(34, 5);
        public static Sprites WALL_RIGHT_TROMPET0_1 = new Sprites(35, 5);
        public static Sprites WALL_RIGHT_TROMPET0_2 = new Sprites(36, 5);
        public static Sprites WALL_RIGHT_TROMPET0_3 = new Sprites(37, 5);

        public static Sprites WALL_RIGHT_TROMPET1_0 = new Sprites(34, 6);
        public static Sprites WALL_RIGHT_TROMPET1_1 = new Sprites(35, 6);
        public static Sprites WALL_RIGHT_TROMPET1_2 = new Sprites(36, 6);
        public static Sprites WALL_RIGHT_TROMPET1_3 = new Sprites(37, 6);

        /// <summary>
        /// Right balcony rows name columns 35 to 37 with suffixes _1 to _3. BALCON1_0 and BALCON2_0
        /// at column 34 are repeated across the bridge.
        /// </summary>
        public static Sprites WALL_RIGHT_BALCON0_1 = new Sprites(35, 7);
        public static Sprites WALL_RIGHT_BALCON0_2 = new Sprites(36, 7);
        public static Sprites WALL_RIGHT_BALCON0_3 = new Sprites(37, 7);

        public static Sprites WALL_RIGHT_BALCON1_0 = new Sprites(34, 8);
        public static Sprites WALL_RIGHT_BALCON1_1 = new Sprites(35, 8);
        public static Sprites WALL_RIGHT_BALCON1_2 = new Sprites(36, 8);
        public static Sprites WALL_RIGHT_BALCON1_3 = new Sprites(37, 8);

        public static Sprites WALL_RIGHT_BALCON2_0 = new Sprites(34, 9);
        public static Sprites WALL_RIGHT_BALCON2_1 = new Sprites(35, 9);
        public static Sprites WALL_RIGHT_BALCON2_2 = new Sprites(36, 9);
        public static Sprites WALL_RIGHT_BALCON2_3 = new Sprites(37, 9);

        public static Sprites WALL_RIGHT_BALCON3_1 = new Sprites(35, 10);
        public static Sprites WALL_RIGHT_BALCON3_2 = new Sprites(36, 10);
        public static Sprites WALL_RIGHT_BALCON3_3 = new Sprites(37, 10);

        public static Sprites WALL_RIGHT_ENDING0_0 = new Sprites(35, 13);
        public static Sprites WALL_RIGHT_ENDING0_1 = new Sprites(36, 13);
        public static Sprites WALL_RIGHT_ENDING0_2 = new Sprites(37, 13);

        public static Sprites WALL_RIGHT_ENDING1_0 = new Sprites(35, 14);
        public static Sprites WALL_RIGHT_ENDING1_1 = new Sprites(36, 14);
        public static Sprites WALL_RIGHT_ENDING1_2 = new Sprites(37, 14);

        /// <summary>
        /// The four spike cells form a plus around cell (6, 12): its right, left, top and bottom
        /// neighbours.
        /// </summary>
        public static Sprites STING_RIGHT = new Sprites(5, 12);
        public static Sprites STING_LEFT = new Sprites(7, 12);
        public static Sprites STING_TOP = new Sprites(6, 11);
        public static Sprites STING_BOTTOM = new Sprites(6, 13);

        /// <summary>
        /// Balloon frames sit two columns apart in row 13.
        /// </summary>
        public static Sprites BALLOON_0 = new Sprites(12, 13);
        public static Sprites BALLOON_1 = new Sprites(14, 13);
        public static Sprites BALLOON_2 = new Sprites(16, 13);
        public static Sprites BALLOON_3 = new Sprites(18, 13);
        public static Sprites BALLOON_4 = new Sprites(20, 13);
        public static Sprites BALLOON_STRING = new Sprites(12, 10);

        /// <summary>
        /// Size 3 makes each figure a 3 by 3 cell square. Frames start every fourth column, from 8
        /// to 24, so neighbouring squares leave one empty column between them. BALCON_FIGURE_LEFT_0
        /// covers pixels 768 to 1055 across and 288 to 575 up.
        /// </summary>
        public static Sprites BALCON_FIGURE_LEFT_0 = new Sprites(8, 3, 3);
        public static Sprites BALCON_FIGURE_LEFT_1 = new Sprites(12, 3, 3);
        public static Sprites BALCON_FIGURE_LEFT_2 = new Sprites(16, 3, 3);
        public static Sprites BALCON_FIGURE_LEFT_3 = new Sprites(20, 3, 3);
        public static Sprites BALCON_FIGURE_LEFT_4 = new Sprites(24, 3, 3);

        /// <summary>
        /// Right-facing frames use the same columns three rows higher, starting at row 6.
        /// </summary>
        public static Sprites BALCON_FIGURE_RIGHT_0 = new Sprites(8, 6, 3);
        public static Sprites BALCON_FIGURE_RIGHT_1 = new Sprites(12, 6, 3);
        public static Sprites BALCON_FIGURE_RIGHT_2 = new Sprites(16, 6, 3);
        public static Sprites BALCON_FIGURE_RIGHT_3 = new Sprites(20, 6, 3);
        public static Sprites BALCON_FIGURE_RIGHT_4 = new Sprites(24, 6, 3);

        public static Sprites FEATHER = new Sprites(14, 10);
    }
}
