using UnityEngine;

namespace GoogleMobileAds.Api
{
    // The positions where ads can be located on the screen.
    public enum AdPosition
    {
        // The top of the screen and centered.
        Top,

        // The bottom of the screen and centered.
        Bottom,

        // The top left corner of the screen.
        TopLeft,

        // The top right corner of the screen.
        TopRight,

        // The bottom left corner of the screen.
        BottomLeft,

        // The bottom right corner of the screen.
        BottomRight,

        // The center of the screen.
        Center
    }
}
