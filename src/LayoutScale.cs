/*
 * Sets this transform's scale every frame to one of six inspector values.
 * OrientationChecker.isLandscape picks the set, and the screen's long side over its short side
 * picks the 4:3, 3:2 or 16:9 entry.
 */
using UnityEngine;

public class LayoutScale : MonoBehaviour
{

    public Vector3 portlaitScale4_3;
    public Vector3 portlaitScale3_2;
    public Vector3 portlaitScale16_9;

    public Vector3 landscapeScale4_3;
    public Vector3 landscapeScale3_2;
    public Vector3 landscapeScale16_9;

    void Update()
    {
        // Orientation
        float width = Screen.width > Screen.height ? Screen.height : Screen.width;
        // Taking the short and long sides regardless of rotation keeps the ratio at 1 or more;
        // e.g. 1080 by 1920 gives 1.778 and the 16:9 scale.
        float height = Screen.width > Screen.height ? Screen.width : Screen.height;

        // Aspect ratio
        if (!OrientationChecker.isLandscape)
        {
            // The cut-offs lie between the usual ratios, 4:3 = 1.333, 3:2 = 1.5 and 16:9 = 1.778,
            // and taller screens take the 16:9 scale.
            if (height / width < 1.3833333f)
            {
                transform.localScale = portlaitScale4_3;
            }
            else if (height / width < 1.55f)
            {
                transform.localScale = portlaitScale3_2;
            }
            else
            {
                transform.localScale = portlaitScale16_9;
            }
        }
        else
        {
            // The same cut-offs apply here. Only OrientationChecker, not the screen size, decides
            // which set is used.
            if (height / width < 1.3833333f)
            {
                transform.localScale = landscapeScale4_3;
            }
            else if (height / width < 1.55f)
            {
                transform.localScale = landscapeScale3_2;
            }
            else
            {
                transform.localScale = landscapeScale16_9;
            }
        }
    }
}
