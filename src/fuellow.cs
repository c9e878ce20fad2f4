/*
 * Flashes a low-fuel warning image by pulsing its alpha while fuel is low.
 */
using UnityEngine;
using UnityEngine.UI;

public class fuellow : MonoBehaviour
{
    const float AlphaSpeed = 0.01f;
    const float AlphaStart = 1.0f;
    public GameObject Oillow;

    /// <summary>
    /// ImageShow is 1 while the warning is shown; ImagePlus is 1 while alpha rises and 0 while it
    /// falls.
    /// </summary>
    int ImageShow;
    float AlphaNow = AlphaStart;
    int ImagePlus;

    // Use this for initialization
    void Start()
    {
        Image image = this.GetComponent<Image>();
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
    }

    // Update is called once per frame
    void Update()
    {
        Image image = this.GetComponent<Image>();
        // Shows below 0.2 fuel and hides only above 0.9; the gap keeps it from toggling back and
        // forth at a single threshold.
        if (Global.Oil < 0.2 && ImageShow == 0)
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
            ImageShow = 1;
        }
        if (Global.Oil > 0.9 && ImageShow == 1)
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
            AlphaNow = AlphaStart;
            ImageShow = 0;
        }
        if (ImageShow == 1)
        {
            // Alpha moves 0.01 per frame between about 0.05 and 1, about 95 frames each way, so
            // the pulse speed follows the frame rate.
            if (AlphaNow > 0.05 && ImagePlus == 0)
            {
                AlphaNow -= AlphaSpeed;
                image.color = new Color(image.color.r, image.color.g, image.color.b, AlphaNow);
            }
            else if (AlphaNow <= 0.05)
            {
                ImagePlus = 1;
            }
            if (AlphaNow < 1.0f && ImagePlus == 1)
            {
                AlphaNow += AlphaSpeed;
                image.color = new Color(image.color.r, image.color.g, image.color.b, AlphaNow);
            }
            else if (AlphaNow >= 1.0f)
            {
                ImagePlus = 0;
            }
        }
    }
}
