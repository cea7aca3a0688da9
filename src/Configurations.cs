/*
 * Supplies named, reusable lists of Configer entries for building UI elements. Each entry wraps a
 * lambda that calls e.Configure with a DataBinder key and a value. The lists cover image
 * activation, TextMeshPro alignment, margins and fitting, RectTransform anchors and sizes,
 * ContentSizeFitter modes, layout-group padding, spacing, alignment and child expansion,
 * LayoutElement min, preferred and flexible sizes, and scroll settings. Every member is static,
 * and every property getter builds a brand-new list on each read, so callers can concatenate
 * several of them into one list for an element. Composite properties start from one getter's fresh
 * list and AddRange others into it. That is harmless only because no list is ever cached or
 * shared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Configurations.cs
/// 
/// A list of configurable things and layout stuff for programmers to mix and match for new elements and layouts
/// Combine in the order that makes sense for the layout you want
/// 
/// Example:
/// horizontalForceWidth + flexibleHeight + topLeft
/// 
/// Options and names are typically descriptive. 
/// 
/// Some notable ones are middleXX like middleLeft and middleCenter
/// That's a layout thing refering to the anchor in the parent element. 
/// 'middleCenter' is both middle x and center y
/// 
/// </summary>

public class Configurations : MonoBehaviour
{
    #region basic properties

    /// <summary>
    /// Single entry that passes true with the ImageActive binder. The second argument to Configure
    /// changes type with the binder: a bool here, and floats, vectors, enums, RectOffsets or a
    /// string in the lists below.
    /// </summary>
    public static List<Configer> activateImage
    {
        get
        {
            // A new list is allocated on every read, so the caller owns the result. Adding to it
            // or AddRange-ing into it never changes what a later read of the same property
            // returns.
            var options = new List<Configer>();
            // The lambda is only stored in the Configer here. e.Configure runs, and its result is
            // returned, only when the delegate is invoked with an element e, not when this getter
            // runs.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.ImageActive(), true); }));

            return options;
        }
    }

    /// <summary>
    /// Passes true with the LayoutIgnore binder. Like activateImage, it is a one-entry list meant
    /// to be combined with others.
    /// </summary>
    public static List<Configer> ignoreLayout
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutIgnore(), true); }));

            return options;
        }
    }

    /// <summary>
    /// Uses TextAlignmentOptions.Center, the same value textAlignCenter passes, so the two lists
    /// set identical alignment. Each still builds its own separate list.
    /// </summary>
    public static List<Configer> textAlignMiddleCenter
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Center); }));

            return options;
        }
    }

    /// <summary>
    /// Passes the same value as textAlignRight (TextAlignmentOptions.Right). "Middle" in the name
    /// does not select a different TextMeshPro option here.
    /// </summary>
    public static List<Configer> textAlignMiddleRight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Right); }));

            return options;
        }
    }

    /// <summary>
    /// Passes TextAlignmentOptions.Left. Unlike the center and right cases, no second left-aligned
    /// list exists in this class.
    /// </summary>
    public static List<Configer> textAlignMiddleLeft
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Left); }));

            return options;
        }
    }

    /// <summary>
    /// In TextMeshPro, TextAlignmentOptions.Top is the top-center position, so this list also
    /// centers text horizontally.
    /// </summary>
    public static List<Configer> textAlignTop
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Top); }));

            return options;
        }
    }

    /// <summary>
    /// TextAlignmentOptions.Bottom is likewise the bottom-center position in TextMeshPro, so text
    /// sits at the bottom and is centered horizontally.
    /// </summary>
    public static List<Configer> textAlignBottom
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Bottom); }));

            return options;
        }
    }

    /// <summary>
    /// Same value as textAlignMiddleCenter. Either property can be used; the result is the same
    /// single Center entry.
    /// </summary>
    public static List<Configer> textAlignCenter
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Center); }));

            return options;
        }
    }

    /// <summary>
    /// Same value as textAlignMiddleRight, built as an independent list.
    /// </summary>
    public static List<Configer> textAlignRight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProAlignment(), TextAlignmentOptions.Right); }));

            return options;
        }
    }

    /// <summary>
    /// The Vector4 goes to the TMProMargin binder. TextMeshPro reads a margin vector as left, top,
    /// right, bottom, so (100, 0, 0, 0) moves the text 100 units in from the left edge and leaves
    /// the other three edges at 0.
    /// </summary>
    public static List<Configer> textIndentMajor
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProMargin(), new Vector4(100, 0, 0, 0)); }));

            return options;
        }
    }

    /// <summary>
    /// Pins the panel's height at 350. Min and preferred are both 350, so it never asks for less or
    /// more. Flexible height 0 means it asks for none of the leftover height when its parent group
    /// distributes spare space.
    /// </summary>
    public static List<Configer> wallOfFamePanelSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 350.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 350.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 0.0f); }));

            return options;
        }
    }

    /// <summary>
    /// Min 300, preferred 500, flexible 1. If a parent group can give this panel only 300 units, it
    /// compresses to its 300 minimum. Between 300 and 500 it is sized between min and preferred.
    /// Beyond 500 it takes a share of the surplus in proportion to its flexible weight of 1, while
    /// a wallOfFamePanelSize sibling with flexible 0 stays at 350.
    /// </summary>
    public static List<Configer> bodyPanelSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 300.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 500.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 1.0f); }));

            return options;
        }
    }


    /// <summary>
    /// Fixes width at 940 (min equals preferred, flexible width 0) while flexible height 1 lets it
    /// take leftover vertical space. 940 is 20 more than fullRowWidth's 920 and 40 more than
    /// embeddedRowWidth's 900.
    /// </summary>
    public static List<Configer> scrollViewSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 940.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 940.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 1.0f); }));

            return options;
        }
    }


    /// <summary>
    /// Configures a grid layout: cells are 55 wide by 77 tall, with 10 units between columns and
    /// none between rows. MiddleCenter child alignment centers the block of cells inside the grid.
    /// For example, three cells in one row take 3 × 55 + 2 × 10 = 185 units of width.
    /// </summary>
    public static List<Configer> cardHistoryGridSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.GridLayoutCellSize(), new Vector2(55.0f, 77.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.GridLayoutChildAlign(), TextAnchor.MiddleCenter); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.GridLayoutSpacing(), new Vector2(10.0f, 0.0f)); }));

            return options;
        }
    }

    /// <summary>
    /// Sets only a 500-unit minimum height. This list has no preferred or flexible entries, so
    /// those values come from whatever other lists or settings the element receives.
    /// </summary>
    public static List<Configer> champRowSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 500.0f); }));

            return options;
        }
    }

    // display boxes

    public static List<Configer> dualDisplayRowSpacing
    {
        get
        {
            var options = new List<Configer>();
            // Sets 25 units between children of a horizontal group. dualDisplayRowButtonSpacing,
            // inputCheckboxRowSpacing and wideHorizontalSpacing pass the same 25, each as its own
            // list.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutSpacing(), 25.0f); }));

            return options;
        }
    }

    /// <summary>
    /// A 50-unit min and preferred height. The display, display-button and checkbox size lists
    /// below append this list with AddRange, so changing these numbers changes the height of all of
    /// them.
    /// </summary>
    public static List<Configer> dualDisplayRowHeight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 50.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 50.0f); }));

            return options;
        }
    }

    /// <summary>
    /// Left column of a dual display row, fixed at 425 wide. With displayRightSize's 450 and the
    /// 25-unit dualDisplayRowSpacing, a row needs 425 + 25 + 450 = 900 units, the same as
    /// embeddedRowWidth.
    /// </summary>
    public static List<Configer> displayLeftSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 425.0f); }),
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 425.0f); })
            };

            // Reading dualDisplayRowHeight yields a fresh two-entry list. Appending it after the
            // two width entries gives four entries: min width, preferred width, min height,
            // preferred height.
            options.AddRange(dualDisplayRowHeight);

            return options;
        }
    }

    /// <summary>
    /// Right column of the dual display row, 450 wide. Its height comes from the same appended
    /// dualDisplayRowHeight entries as the left column's.
    /// </summary>
    public static List<Configer> displayRightSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 450.0f); }),
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 450.0f); })
            };

            // Appends the two 50-unit height entries after the width entries.
            options.AddRange(dualDisplayRowHeight);

            return options;
        }
    }

    // display box buttons

    public static List<Configer> dualDisplayRowButtonSpacing
    {
        // Same 25-unit horizontal spacing as dualDisplayRowSpacing, for the row that holds the
        // display buttons.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutSpacing(), 25.0f); }));

            return options;
        }
    }

    /// <summary>
    /// A 100-unit min and preferred height. The button size lists that follow append
    /// dualDisplayRowHeight rather than this list, so their height entries are 50.
    /// </summary>
    public static List<Configer> dualDisplayRowButtonHeight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 100.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 100.0f); }));

            return options;
        }

    }

    /// <summary>
    /// Left button column, 560 wide. With displayButtonRightSize's 320 and a 25-unit gap, the pair
    /// spans 560 + 25 + 320 = 905 units.
    /// </summary>
    public static List<Configer> displayButtonLeftSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 560.0f); }),
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 560.0f); })
            };

            // The appended height entries come from dualDisplayRowHeight and are 50 units.
            options.AddRange(dualDisplayRowHeight);

            return options;
        }
    }

    /// <summary>
    /// Right button column, 320 wide, also taking the 50-unit heights from dualDisplayRowHeight.
    /// </summary>
    public static List<Configer> displayButtonRightSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 320.0f); }),
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 320.0f); })
            };

            options.AddRange(dualDisplayRowHeight);

            return options;
        }
    }

    // input boxes

    public static List<Configer> inputCheckboxRowSpacing
    {
        // 25-unit spacing between the children of a checkbox input row.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutSpacing(), 25.0f); }));

            return options;
        }
    }

    /// <summary>
    /// Left part of a checkbox row, 660 wide. With inputCheckboxRightSize's 220 and the 25-unit
    /// inputCheckboxRowSpacing, the row spans 660 + 25 + 220 = 905 units.
    /// </summary>
    public static List<Configer> inputCheckboxLeftSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 660.0f); }),
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 660.0f); })
            };

            // Appends the shared 50-unit height entries after the width entries.
            options.AddRange(dualDisplayRowHeight);

            return options;
        }
    }

    /// <summary>
    /// Right part of the checkbox row, 220 wide, with the same appended 50-unit height.
    /// </summary>
    public static List<Configer> inputCheckboxRightSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 220.0f); }),
                new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 220.0f); })
            };

            options.AddRange(dualDisplayRowHeight);

            return options;
        }
    }

    /// <summary>
    /// Sets the RectTransform sizeDelta instead of LayoutElement sizes. A parent layout group that
    /// controls its children's size would override it. When both anchors sit at one point, as
    /// anchorInParent and the point presets give, sizeDelta is the element's real size, here 100 by
    /// 100.
    /// </summary>
    public static List<Configer> upperCornerImageSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.RectSizeDelta(), new Vector2(100.0f, 100.0f)); })

            };

            return options;
        }
    }

    /// <summary>
    /// Twice the upper corner image: a sizeDelta of 200 by 200.
    /// </summary>
    public static List<Configer> lowerCornerImageSize
    {
        get
        {
            var options = new List<Configer>()
            {
                new Configer((e) => { return e.Configure(new DataBinder.RectSizeDelta(), new Vector2(200.0f, 200.0f)); })

            };

            return options;
        }
    }

    /// <summary>
    /// Same 100 by 100 sizeDelta as upperCornerImageSize, built as a separate list so either can be
    /// changed alone.
    /// </summary>
    public static List<Configer> teamUnderlayImageSize
    {
        get
        {
            var options = new List<Configer>() {
                new Configer((e) => { return e.Configure(new DataBinder.RectSizeDelta(), new Vector2(100.0f, 100.0f)); })
            };

            return options;
        }
    }

    // images

    public static List<Configer> flipHorizontal
    {
        // A 180-degree turn about the y axis shows a flat UI element mirrored left to right around
        // its pivot. Its placement on the other two axes is unchanged.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TransformRotate(), new Vector3(0, 180.0f, 0)); }));
            return options;
        }
    }
    #endregion

    #region ANCHORS

    /// <summary>
    /// Puts anchorMin and anchorMax at the same point, pinning the element to one spot in
    /// normalized parent coordinates. (0, 0) is the parent's bottom-left corner and (1, 1) its
    /// top-right, so pos = (0.5, 1) pins it to the top center. Unlike the properties, this is a
    /// method that takes the point as an argument.
    /// </summary>
    public static List<Configer> anchorInParent(Vector2 pos)
    {

        var options = new List<Configer>();
        // Both lambdas capture pos, so they use the value passed when anchorInParent was called,
        // even if they run much later.
        options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectAnchorMin(), pos); }));
        options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectAnchorMax(), pos); }));

        return options;
    }

    /// <summary>
    /// The sixteen preset anchor lists from here to stretchStretch all pass the same value, false,
    /// and differ only in their binder. The binder alone picks which preset is applied.
    /// </summary>
    public static List<Configer> topLeft
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectTopLeft(), false); }));
            return options;
        }
    }

    public static List<Configer> topCenter
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectTopCenter(), false); }));
            return options;
        }
    }

    public static List<Configer> topRight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectTopRight(), false); }));
            return options;
        }
    }

    public static List<Configer> topStretch
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectTopStretch(), false); }));
            return options;
        }
    }

    /// <summary>
    /// Names in this region give the vertical position first and the horizontal second, matching
    /// the middleXX naming described in the class summary.
    /// </summary>
    public static List<Configer> middleLeft
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectMiddleLeft(), false); }));
            return options;
        }
    }

    public static List<Configer> middleCenter
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectMiddleCenter(), false); }));
            return options;
        }
    }

    public static List<Configer> middleRight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectMiddleRight(), false); }));
            return options;
        }
    }

    /// <summary>
    /// Same pattern, using the RectMiddleStretch binder.
    /// </summary>
    public static List<Configer> middleStretch
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectMiddleStretch(), false); }));
            return options;
        }
    }

    public static List<Configer> bottomLeft
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectBottomLeft(), false); }));
            return options;
        }
    }

    public static List<Configer> bottomCenter
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectBottomCenter(), false); }));
            return options;
        }
    }

    public static List<Configer> bottomRight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectBottomRight(), false); }));
            return options;
        }
    }

    /// <summary>
    /// Same pattern, using the RectBottomStretch binder.
    /// </summary>
    public static List<Configer> bottomStretch
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectBottomStretch(), false); }));
            return options;
        }
    }

    public static List<Configer> stretchLeft
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectStretchLeft(), false); }));
            return options;
        }
    }

    public static List<Configer> stretchCenter
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectStretchCenter(), false); }));
            return options;
        }
    }

    public static List<Configer> stretchRight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectStretchRight(), false); }));
            return options;
        }
    }

    /// <summary>
    /// Last of the sixteen presets, using the RectStretchStretch binder, again with false as the
    /// value.
    /// </summary>
    public static List<Configer> stretchStretch
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.RectStretchStretch(), false); }));
            return options;
        }
    }

    #endregion

    #region CONTENT SIZE FITTER / TEXTMESH FITTING

    /// <summary>
    /// Passes true with TMProEnableAutoSizing. TextMeshPro then picks a font size between its
    /// auto-size minimum and maximum so the text fits its box. This list does not set those limits.
    /// </summary>
    public static List<Configer> autoSizeFont
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProEnableAutoSizing(), true); }));
            return options;
        }
    }

    /// <summary>
    /// A margin of 10 on every side (left, top, right, bottom) leaves an area 20 units narrower and
    /// 20 units shorter than the box for the auto-sized text.
    /// </summary>
    public static List<Configer> autoSizeFontMargin
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProMargin(), new Vector4(10.0f, 10.0f, 10.0f, 10.0f)); }));
            return options;
        }
    }

    /// <summary>
    /// Passes true with TMProEnableWordWrapping, so lines break at the text area's width instead of
    /// running past it.
    /// </summary>
    public static List<Configer> enableWordWrapping
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.TMProEnableWordWrapping(), true); }));
            return options;
        }
    }

    #endregion

    #region ResizeHandler / ContentSizeFitter / TMPro

    // used for resizing based on preferred size
    // useful for TMPro text objects
    public static List<Configer> preferredFit
    {
        // PreferredSize on both axes makes the ContentSizeFitter set the RectTransform to the
        // content's preferred width and height. For TMPro text, the width then follows the
        // unwrapped line length rather than a fixed box.
        get
        {
            var options = new List<Configer>();
            // Both axes are set explicitly, so the fitter ends up with known modes whatever it
            // held before this list.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.FitterHorizontalFit(), ContentSizeFitter.FitMode.PreferredSize); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.FitterVerticalFit(), ContentSizeFitter.FitMode.PreferredSize); }));
            return options;
        }
    }

    /// <summary>
    /// Width stays Unconstrained, keeping whatever width the element already has, while height
    /// follows the preferred size. Wrapped text therefore grows downward as lines are added.
    /// </summary>
    public static List<Configer> preferredFitVertical
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.FitterHorizontalFit(), ContentSizeFitter.FitMode.Unconstrained); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.FitterVerticalFit(), ContentSizeFitter.FitMode.PreferredSize); }));
            return options;
        }
    }

    /// <summary>
    /// Mirror of preferredFitVertical: width follows the preferred size and height stays
    /// Unconstrained.
    /// </summary>
    public static List<Configer> preferredFitHorizontal
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.FitterHorizontalFit(), ContentSizeFitter.FitMode.PreferredSize); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.FitterVerticalFit(), ContentSizeFitter.FitMode.Unconstrained); }));
            return options;
        }
    }

    #endregion

    #region layoutgroups 

    // vertical group/layout
    public static List<Configer> verticalNoForceWidth
    {
        // Passing false turns off the vertical group's childForceExpandWidth, so children are not
        // widened just to fill spare width. The paired lists below set the same flag with true.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }

    // horizontal group/layout
    public static List<Configer> horizontalNoForceWidth
    {
        // Horizontal-group counterpart: false stops children from being widened to fill spare
        // width.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }

    // vertical group/layout
    public static List<Configer> verticalNoForceHeight
    {
        // false stops the vertical group from stretching children to share spare height.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), false); }));
            return options;
        }
    }

    // horizontal group/layout
    public static List<Configer> horizontalNoForceHeight
    {
        // false stops the horizontal group from stretching children to share spare height.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildForceExpandHeight(), false); }));
            return options;
        }
    }

    // vertical group/layout
    public static List<Configer> verticalForceWidth
    {
        // true makes the vertical group expand children to share spare width.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), true); }));
            return options;
        }
    }

    // horizontal group/layout
    public static List<Configer> horizontalForceWidth
    {
        // true makes the horizontal group expand children to share spare width.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildForceExpandWidth(), true); }));
            return options;
        }
    }

    // vertical group/layout
    public static List<Configer> verticalForceHeight
    {
        // true makes the vertical group expand children to share spare height.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), true); }));
            return options;
        }
    }

    // horizontal group/layout
    public static List<Configer> horizontalForceHeight
    {
        // true makes the horizontal group expand children to share spare height.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildForceExpandHeight(), true); }));
            return options;
        }
    }

    // vertical group/layout
    public static List<Configer> verticalNoForce
    {
        // Turns off both expansions in one list: height first, then width. The result is the same
        // pair of settings as reading verticalNoForceHeight and verticalNoForceWidth.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), false); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }

    // horizontal group/layout
    public static List<Configer> horizontalNoForce
    {
        // Horizontal version: both force-expand flags set to false, height entry first.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildForceExpandHeight(), false); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }
    #endregion
    #region layout size and flexibility

    // layout element group
    public static List<Configer> flexibleWidth
    {
        // Flexible weight 1. After each sibling gets its preferred width, leftover width is split
        // in proportion to flexible weights. Two siblings at 1 split 200 spare units as 100 and
        // 100, while a sibling at 0 gets none.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 1f); }));
            return options;
        }
    }

    // layout element group
    public static List<Configer> flexibleHeight
    {
        // Flexible height weight 1, the vertical counterpart of flexibleWidth.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 1f); }));
            return options;
        }
    }

    // layout element group
    public static List<Configer> flexible
    {
        // Weight 1 on both axes in one list, equal to flexibleWidth followed by flexibleHeight.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 1f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 1f); }));
            return options;
        }
    }

    // layout element group
    public static List<Configer> inflexibleWidth
    {
        // Weight 0 asks for none of the leftover width, so the element stays at its preferred
        // width when spare space is shared out.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0f); }));
            return options;
        }
    }

    // layout element group
    public static List<Configer> inflexibleHeight
    {
        // Weight 0 on height: no share of leftover height.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 0f); }));
            return options;
        }
    }

    // layout element group
    public static List<Configer> inflexible
    {
        // Weight 0 on both axes, equal to inflexibleWidth followed by inflexibleHeight.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 0f); }));
            return options;
        }
    }

    // complex group, defined using other groups
    public static List<Configer> verticalForce
    {
        get
        {
            // verticalForceWidth returns a fresh list, so adding verticalForceHeight to it changes
            // only this result. If that getter ever returned a cached list, each read of
            // verticalForce would keep adding entries to the shared list.
            var options = verticalForceWidth;
            options.AddRange(verticalForceHeight);
            return options;
        }
    }

    // complex group, defined using other groups
    public static List<Configer> horizontalForce
    {
        get
        {
            // Same composition for the horizontal group. The width entry comes first and the
            // height entry is appended to the fresh list from horizontalForceWidth.
            var options = horizontalForceWidth;
            options.AddRange(horizontalForceHeight);
            return options;
        }
    }
    #endregion

    #region padding and spacing

    //multiple padding / spacing common patterns

    // no vertical* or horizontal* padding / spacing
    public static List<Configer> noHorizontalPaddingSpacing
    {
        get
        {
            var options = new List<Configer>();
            // RectOffset's constructor takes left, right, top, bottom, so (0, 0, 0, 0) removes
            // padding on all four sides. The spacing entry after it lets neighbouring children
            // touch.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutPadding(), new RectOffset(0, 0, 0, 0)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutSpacing(), 0.0f); }));
            return options;
        }
    }

    // no vertical* or horizontal* padding / spacing
    public static List<Configer> noVerticalPaddingSpacing
    {
        get
        {
            var options = new List<Configer>();
            // Vertical-group version: zero padding on every side, then zero spacing.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(0, 0, 0, 0)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 0.0f); }));
            return options;
        }
    }

    // vertical* or horizontal* tall padding 
    public static List<Configer> tallHorizontalPadding
    {
        get
        {
            var options = new List<Configer>();
            // In RectOffset(0, 0, 30, 0) the third argument is the top, so only the top edge gets
            // 30 units of padding.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutPadding(), new RectOffset(0, 0, 30, 0)); }));
            return options;
        }
    }

    public static List<Configer> veryTallHorizontalPadding
    {
        get
        {
            var options = new List<Configer>();
            // Same shape as tallHorizontalPadding, with 50 units at the top.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutPadding(), new RectOffset(0, 0, 50, 0)); }));
            return options;
        }
    }

    // vertical* or horizontal* tall layout element spacing
    public static List<Configer> tallVerticalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 30 units between stacked children. The vertical spacing presets here are 5 compact,
            // 10 normal, 20 tallish, 30 tall and 50 extra high.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 30.0f); }));
            return options;
        }
    }

    // vertical* or horizontal* less tall layout element spacing
    public static List<Configer> tallishVerticalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 20 units between stacked children, between normal (10) and tall (30).
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 20.0f); }));
            return options;
        }
    }

    // wide horizontal layout element spacing
    public static List<Configer> wideHorizontalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 25 units between children of a horizontal group, the same value the dual display
            // rows use.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutSpacing(), 25.0f); }));
            return options;
        }
    }

    // compact vertical layout element spacing
    public static List<Configer> compactVerticalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 5 units between stacked children, the smallest vertical spacing in this class.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 5.0f); }));
            return options;
        }
    }

    // compact vertical* or horizontal* padding 
    public static List<Configer> compactVerticalPadding
    {
        get
        {
            var options = new List<Configer>();
            // 5 units of padding on each of left, right, top and bottom.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(5, 5, 5, 5)); }));
            return options;
        }
    }

    // vertical* or horizontal* normal padding 
    public static List<Configer> normalVerticalPadding
    {
        get
        {
            var options = new List<Configer>();
            // 10 units of padding on every side of a vertical group.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(10, 10, 10, 10)); }));
            return options;
        }
    }

    public static List<Configer> normalHorizontalPadding
    {
        get
        {
            var options = new List<Configer>();
            // 10 units of padding on every side of a horizontal group.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutPadding(), new RectOffset(10, 10, 10, 10)); }));
            return options;
        }
    }
    // vertical* or horizontal* normal layout element spacing
    public static List<Configer> normalVerticalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 10 units between stacked children.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 10.0f); }));
            return options;
        }
    }

    // vertical* or horizontal* high layout element spacing
    public static List<Configer> extraHighVerticalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 50 units between stacked children, the largest vertical spacing here.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 50.0f); }));
            return options;
        }
    }

    // extra padding on the bottom of colutn
    public static List<Configer> extraBottomVerticalPadding
    {
        get
        {
            var options = new List<Configer>();
            // RectOffset(10, 10, 10, 50) means left 10, right 10, top 10 and bottom 50, so only
            // the bottom gets the extra room.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(10, 10, 10, 50)); }));
            return options;
        }
    }

    // normal horizontal layout element spacing
    public static List<Configer> normalHorizontalSpacing
    {
        get
        {
            var options = new List<Configer>();
            // 10 units between children of a horizontal group.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutSpacing(), 10.0f); }));
            return options;
        }
    }

    // tall vertical layout padding
    public static List<Configer> tallVerticalPadding
    {
        get
        {
            var options = new List<Configer>();
            // RectOffset(10, 10, 50, 10) puts 50 at the top and 10 elsewhere, the reverse of
            // extraBottomVerticalPadding.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(10, 10, 50, 10)); }));
            return options;
        }
    }

    // combination of padding and spacing lists in one
    // (Lots of composite element lists getting used)
    public static List<Configer> compactVerticalPaddingSpacing
    {
        get
        {
            // Starts from compactVerticalPadding's fresh one-entry list and appends
            // compactVerticalSpacing. The result is two entries: 5 units of padding on every side
            // and 5 units between children.
            var options = compactVerticalPadding;
            options.AddRange(compactVerticalSpacing);
            return options;
        }
    }

    public static List<Configer> normalVerticalPaddingSpacing
    {
        get
        {
            // Two entries: 10 units of padding on each side, then 10 units between children.
            var options = normalVerticalPadding;
            options.AddRange(normalVerticalSpacing);
            return options;
        }
    }

    public static List<Configer> normalHorizontalPaddingSpacing
    {
        get
        {
            // Horizontal-group version, also 10 and 10, built the same way from a fresh padding
            // list.
            var options = normalHorizontalPadding;
            options.AddRange(normalHorizontalSpacing);
            return options;
        }
    }

    #endregion

    #region child alignment

    // child alignment (center and middle etc)
    public static List<Configer> horizontalChildAlignMiddleCenter
    {
        get
        {
            var options = new List<Configer>();
            // TextAnchor is Unity's nine-position anchor that layout groups use to place children
            // when they do not fill the group. MiddleCenter centers them on both axes.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildAlign(), TextAnchor.MiddleCenter); }));
            return options;
        }
    }

    public static List<Configer> horizontalChildAlignUpperCenter
    {
        get
        {
            var options = new List<Configer>();
            // UpperCenter places children against the top edge and centers them horizontally.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildAlign(), TextAnchor.UpperCenter); }));
            return options;
        }
    }

    public static List<Configer> horizontalChildAlignUpperLeft
    {
        get
        {
            var options = new List<Configer>();
            // UpperLeft places children in the top-left corner of the horizontal group.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.HorizontalLayoutChildAlign(), TextAnchor.UpperLeft); }));
            return options;
        }
    }

    public static List<Configer> verticalChildAlignUpperLeft
    {
        get
        {
            var options = new List<Configer>();
            // Vertical-group version of UpperLeft alignment.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.UpperLeft); }));
            return options;
        }
    }

    public static List<Configer> verticalChildAlignMiddleCenter
    {
        get
        {
            var options = new List<Configer>();
            // Centers a vertical group's children on both axes.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.MiddleCenter); }));
            return options;
        }
    }

    public static List<Configer> verticalChildAlignUpperCenter
    {
        get
        {
            var options = new List<Configer>();
            // Stacks a vertical group's children from the top, centered horizontally.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.UpperCenter); }));
            return options;
        }
    }


    #endregion

    #region horizontal rows / widths

    // row widths
    // layout element size
    public static List<Configer> fullRowWidth
    {
        // Fixed 920 width: min equals preferred and flexible is 0. The row widths that follow step
        // down from it: 900 embedded, 870 toggle, 800 toggle text, 440 half and 290 third.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 920.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 920.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            return options;
        }
    }

    // layout element size
    public static List<Configer> embeddedRowWidth
    {
        // 900-unit fixed row, 20 narrower than fullRowWidth.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 900.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 900.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            return options;
        }
    }

    // layout element size
    public static List<Configer> toggleRowWidth
    {
        // 870-unit fixed row.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 870.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 870.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            return options;
        }
    }

    // layout element size
    public static List<Configer> toggleTextRowWidth
    {
        // 800-unit fixed row, 70 narrower than toggleRowWidth.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 800.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 800.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            return options;
        }
    }

    // layout element size
    public static List<Configer> thirdRowWidth
    {
        // 290-unit fixed column. Three of them with normalHorizontalSpacing's two 10-unit gaps
        // take 3 × 290 + 2 × 10 = 890 units.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 290.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 290.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            return options;
        }
    }

    // layout element size
    public static List<Configer> halfRowWidth
    {
        // 440-unit fixed column. Two halves with one 10-unit gap take 440 + 10 + 440 = 890 units,
        // the same total as three thirds.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 440.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 440.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            return options;
        }
    }
    #endregion

    #region heights and sizes

    /// <summary>
    /// 380-unit min and preferred height. This list sets no flexible height.
    /// </summary>
    public static List<Configer> recapParticipantHeight
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 380.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 380.0f); }));
            return options;
        }
    }

    // element size
    public static List<Configer> photoBlockSize
    {
        // Sets only minimums: 250 wide and 100 tall. Preferred and flexible sizes are not part of
        // this list.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 250.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 100.0f); }));
            return options;
        }
    }

    /// <summary>
    /// A 120-unit minimum width, the same value as teamBlockDataBlockSize.
    /// </summary>
    public static List<Configer> photoBlockDataBlockSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 120.0f); }));
            return options;
        }
    }

    /// <summary>
    /// A button 120 by 30, with min and preferred equal on both axes so it neither shrinks below
    /// nor asks for more than that.
    /// </summary>
    public static List<Configer> photoBlockButtonSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 120.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 120.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 30.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 30.0f); }));
            return options;
        }
    }

    /// <summary>
    /// Fully fixed square: 75 min and preferred on both axes and 0 flexible on both, so spare space
    /// is never given to it. statusIconSize (80) and interstitialIconButtonSize (75) use the same
    /// six-entry pattern.
    /// </summary>
    public static List<Configer> newsItemPhotoSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 75.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 75.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 75.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 75.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), 0.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 0.0f); }));
            return options;
        }
    }

    /// <summary>
    /// 100 by 100 min and preferred size. Unlike newsItemPhotoSize, this list sets no flexible
    /// values.
    /// </summary>
    public static List<Configer> teamBlockImageSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 100.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 100.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 100.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 100.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), 100.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 100.0f); }));
            return options;
        }
    }

    /// <summary>
    /// Same 250 by 100 minimums as photoBlockSize, as a separate list.
    /// </summary>
    public static List<Configer> teamBlockSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 250.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 100.0f); }));
            return options;
        }
    }

    /// <summary>
    /// A 120-unit minimum width, matching photoBlockDataBlockSize.
    /// </summary>
    public static List<Configer> teamBlockDataBlockSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 120.0f); }));
            return options;
        }
    }

    /// <summary>
    /// Sets only height: 30 for both min and preferred. Width must come from other lists or
    /// settings.
    /// </summary>
    public static List<Configer> teamBlockButtonSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 30.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), 30.0f); }));
            return options;
        }
    }

    /// <summary>
    /// Price column fixed at 150. Beside storeItemDescWidth's 400 and a 10-unit normal gap, an item
    /// row spans 150 + 10 + 400 = 560 units.
    /// </summary>
    public static List<Configer> storeItemPriceWidth
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (150.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (150.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), (0.0f)); }));
            return options;
        }
    }

    /// <summary>
    /// Description column fixed at 400, with min equal to preferred and flexible 0.
    /// </summary>
    public static List<Configer> storeItemDescWidth
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (400.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (400.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), (0.0f)); }));
            return options;
        }
    }

    // bubble message width
    public static List<Configer> textItemMessageWidth
    {
        // Only a 400-unit minimum width. Preferred and flexible width are not set here.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (400.0f)); }));
            return options;
        }
    }

    // news message width
    public static List<Configer> newsItemMessageWidth
    {
        // Same 400-unit minimum as textItemMessageWidth, built separately.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (400.0f)); }));
            return options;
        }
    }

    // element size
    public static List<Configer> tallFormItemButtonSize
    {
        // 150 wide and 60 tall, with min equal to preferred on both axes. smallFormItemButtonSize
        // keeps the 150 width at 35 tall, and largeFormItemButtonSize widens to 200 at 60 tall.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (150.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (150.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (60.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), (60.0f)); }));
            return options;
        }
    }

    // element size
    public static List<Configer> smallFormItemButtonSize
    {
        // 150 by 35, the shortest of the form item buttons.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (150.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (150.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (35.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), (35.0f)); }));
            return options;
        }
    }

    public static List<Configer> largeFormItemButtonSize
    {
        // 200 by 60, 50 wider than the tall form button.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (200.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (200.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (60.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), (60.0f)); }));
            return options;
        }
    }

    /// <summary>
    /// Min width 100 but preferred 200. When a row cannot give it 200 units, the button shrinks
    /// toward 100 before overflowing. Height is fixed at 60.
    /// </summary>
    public static List<Configer> actionButtonSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (100.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (200.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (60.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), (60.0f)); }));
            return options;
        }
    }

    /// <summary>
    /// Fixed 75 by 75 with no flexible share, in the same six-entry pattern as newsItemPhotoSize.
    /// </summary>
    public static List<Configer> interstitialIconButtonSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (75.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (75.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (75.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), (75.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), (0.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), (0.0f)); }));
            return options;
        }
    }

    // element size
    // used for both display and missions
    public static List<Configer> mainMenuButtonSize
    {
        // Minimums only: 900 wide and 75 tall. The 900 width matches embeddedRowWidth.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (900.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (75.0f)); }));
            return options;
        }
    }

    /// <summary>
    /// Fixed 80 by 80 square with both flexible weights at 0.
    /// </summary>
    public static List<Configer> statusIconSize
    {
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), (80.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredWidth(), (80.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), (80.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementPreferredHeight(), (80.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleWidth(), (0.0f)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), (0.0f)); }));
            return options;
        }
    }

    #endregion

    #region RecapPanelLayoutGroups

    // normal layout vertical group
    public static List<Configer> recapCenterPanelLayout
    {
        // Settings for a vertical group: 20 spacing, zero padding, children aligned top center and
        // not force-expanded. The LayoutElement flexible height of 0 concerns the panel itself, so
        // it takes no leftover height from its own parent.
        get
        {
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 20.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(0, 0, 0, 0)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.UpperCenter); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementFlexibleHeight(), 0.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), false); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }

    // normal layout vertical group
    public static List<Configer> recapNormalPanelLayout
    {
        get
        {
            // Same group settings as recapCenterPanelLayout, except spacing is 30 and there is no
            // flexible-height entry.
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 30.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(0, 0, 0, 0)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.UpperCenter); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), false); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }

    // cards vertical group
    public static List<Configer> recapCardsPanelLayout
    {
        get
        {
            // Entry for entry the same values as recapNormalPanelLayout, kept as its own property.
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 30.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(0, 0, 0, 0)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.UpperCenter); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), false); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }

    // hole vertical group
    public static List<Configer> recapHolePanelLayout
    {
        get
        {
            // Only two entries: spacing 10, and 0.2 through the LayoutFlexibleWidth binder, which
            // differs from the LayoutElementFlexibleWidth binder used elsewhere. As a flexible
            // weight beside a sibling at 1, 0.2 would take 20 of every 120 spare units.
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 10.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutFlexibleWidth(), 0.2f); }));

            return options;
        }
    }

    // extra vertical group
    public static List<Configer> recapExtraPanelLayout
    {
        get
        {
            // Same as recapNormalPanelLayout but with 0 spacing, so children stack with no gaps.
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutSpacing(), 0.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutPadding(), new RectOffset(0, 0, 0, 0)); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildAlign(), TextAnchor.UpperCenter); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandHeight(), false); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.VerticalLayoutChildForceExpandWidth(), false); }));
            return options;
        }
    }
    #endregion

    #region hlist common elements

    // layout element size
    public static List<Configer> hlistViewLayout
    {
        get
        {
            // One list covering a whole scroll view: at least 400 tall and 900 wide, scrolling on
            // both axes, the Image turned on, and the Mask set not to show its graphic. The Image
            // still defines the clipping area but is not drawn.
            var options = new List<Configer>();
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinHeight(), 400.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.LayoutElementMinWidth(), 900.0f); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.ScrollRectHorizontal(), true); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.ScrollRectVertical(), true); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.ImageActive(), true); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.MaskShowGraphic(), false); }));
            // The value here is a string, so the compiler does not check it against any type.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.DragHandlerComp(), "DragHandler"); }));

            return options;
        }
    }

    // scrollbar settings
    public static List<Configer> hlistScrollbarLayout
    {
        get
        {
            var options = new List<Configer>();
            // With LeftToRight direction, a scrollbar value of 0 puts the handle at the left end,
            // so the list starts scrolled to its beginning.
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.ScrollbarDirection(), Scrollbar.Direction.LeftToRight); }));
            options.Add(new Configer((e) => { return e.Configure(new DataBinder.ScrollbarValue(), 0.0f); }));
            return options;
        }
    }

    #endregion

}
