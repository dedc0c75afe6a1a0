namespace SyvoMex.HelperTool
{
    /// <summary>
    /// The blur SlideAnimator applies to a picture: an even Gaussian blur, or a radial blur that
    /// smears along lines from a centre point or in circles round it.
    /// </summary>
    public enum BlurType
    {
        GAUSSIANBLUR,
        DIRECTIONBLUR,
        ROTATIONBLUR
    }
}
