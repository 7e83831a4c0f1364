/*
 * Holds only static data for the scratch cards and no methods: three one-based enums and tables
 * that callers index by card type or cell number. CardObjPos, BoxCenter and BoxSize have sixteen
 * rows, one for each GameType value plus row 0, so they take (int)GameType directly. AutoPos has
 * fifteen rows, so type t reads row t - 1. Every field is a public static array that is not
 * readonly, so a write to any element is seen by every reader for the rest of the run.
 * LuckyCardError holds the same array object as Const_BlackJack.ErrMsg, so a change to either
 * shows in both.
 */
using UnityEngine;

/// <summary>
/// Constants of the scratch cards: the card types (as the card list numbers them, from 1), the
/// extension blocks of a dealt card, the nine cells, error texts, prizes and the layout of the
/// cells, colliders and the auto-scratch path of each card type.
/// </summary>
public static class Const_Scratch
{
    /// <summary>
    /// Each member after Type8 takes the previous value plus one, so the fifteen types run 1 to 15
    /// with no gaps; for example Type186 is 7 and Type100 is 10. Inserting a type anywhere but
    /// after Type8888 renumbers every later type and shifts which row of each layout table it
    /// reads. A new type therefore goes at the end, and each per-type table needs a new row for it.
    /// </summary>
    public enum GameType
    {
        /// <summary>
        /// Starting at 1 leaves 0 without a name, so default(GameType), the value of an unset
        /// field, matches no card. Code that reads row (int)type of CardObjPos, BoxCenter or
        /// BoxSize never reaches row 0 for a named type.
        /// </summary>
        Type8 = 1,
        Type88,
        Type888,
        Type666,
        Type6,
        Type66,
        Type186,
        Type688,
        /// <summary>
        /// Type688 and Type688A are distinct values, 8 and 9, so each reads its own row of every
        /// per-type table. Type666 (4) and Type666A (11) work the same way.
        /// </summary>
        Type688A,
        Type100,
        Type666A,
        Type288,
        Type108,
        Type668,
        /// <summary>
        /// As the highest value, 15 is also the last row index of CardObjPos, BoxCenter and
        /// BoxSize. In AutoPos, this type's path is row 14, the last row of that table.
        /// </summary>
        Type8888
    }

    /// <summary>
    /// Extension blocks of a dealt card, one per way to win.
    /// </summary>
    public enum ScratchExtensionID
    {
        /// <summary>
        /// Numbered from 1 like the card types, so 0 names no block. A zero left in an unset field
        /// of this type matches none of the six named blocks in a switch or comparison.
        /// </summary>
        Play_One = 1,
        Play_Two,
        Play_Three,
        Play_Four,
        Play_Five,
        /// <summary>
        /// To keep one entry per block in a zero-based array, size the array six and index it by id
        /// minus one, so Play_Six lands at index 5.
        /// </summary>
        Play_Six
    }

    /// <summary>
    /// The nine cells of a grid card; Number9 is also the cell count.
    /// </summary>
    public enum RedOSelect
    {
        /// <summary>
        /// Cells are one-based, so a loop over the grid runs from Number1 to Number9 inclusive. A
        /// zero-based array of cells is read at cell minus one; for example, Number4 is index 3 and
        /// Number9 is index 8.
        /// </summary>
        Number1 = 1,
        Number2,
        Number3,
        Number4,
        Number5,
        Number6,
        Number7,
        Number8,
        Number9
    }

    /// <summary>
    /// Error texts by the server's error code; the scratch server uses the table games' codes.
    /// </summary>
    public static string[] LuckyCardError = Const_BlackJack.ErrMsg;

    /// <summary>
    /// Prize of each symbol of the daily-win card, by symbol kind (1 to 9).
    /// </summary>
    public static int[] ChristmasMoney = { 0, 10, 20, 50, 100, 200, 500, 1000, 5000, 10000 };

    /// <summary>
    /// Cell positions by card type (0 unused), sixteen cells in rows of four.
    /// </summary>
    public static Vector3[][] CardObjPos = new Vector3[][] {
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) },
        new Vector3[] { new Vector3(-240f, 120f, 0f), new Vector3(-80f, 120f, 0f), new Vector3(80f, 120f, 0f), new Vector3(240f, 120f, 0f), new Vector3(-240f, 10f, 0f), new Vector3(-80f, 10f, 0f), new Vector3(80f, 10f, 0f), new Vector3(240f, 10f, 0f), new Vector3(-240f, -100f, 0f), new Vector3(-80f, -100f, 0f), new Vector3(80f, -100f, 0f), new Vector3(240f, -100f, 0f), new Vector3(-240f, -210f, 0f), new Vector3(-80f, -210f, 0f), new Vector3(80f, -210f, 0f), new Vector3(240f, -210f, 0f) }
    };

    /// <summary>
    /// Scratch collider centres and sizes by card type (0 unused).
    /// </summary>
    public static Vector3[][] BoxCenter = new Vector3[][] {
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) },
        new Vector3[] { new Vector3(0f, 0f, 0f) }
    };
    /// <summary>
    /// Every type has one box of 640 by 400 with depth 1, and BoxCenter places each box at the
    /// origin, so it spans x from -320 to 320 and y from -200 to 200. The six AutoPos points per
    /// type all lie inside it. They run left to right along y 150, then 0, then -150, at x -300 and
    /// 300. The result is three sweeps from top to bottom. In CardObjPos, cells step 160 across
    /// (-240, -80, 80, 240) and 110 down (120, 10, -100, -210). Cell k sits in column k % 4 and row
    /// k / 4, so cell 6 is at (80, 10). Every row in these tables is a separate array, so editing
    /// one type's layout leaves the other types unchanged.
    /// </summary>
    public static Vector3[][] BoxSize = new Vector3[][] {
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) },
        new Vector3[] { new Vector3(640f, 400f, 1f) }
    };

    /// <summary>
    /// Auto-scratch path by card type, from type 1.
    /// </summary>
    public static Vector3[][] AutoPos = new Vector3[][] {
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) },
        new Vector3[] { new Vector3(-300f, 150f, 0f), new Vector3(300f, 150f, 0f), new Vector3(-300f, 0f, 0f), new Vector3(300f, 0f, 0f), new Vector3(-300f, -150f, 0f), new Vector3(300f, -150f, 0f) }
    };
}
