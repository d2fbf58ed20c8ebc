/*
 * Settings of the animation player shared by the areas that play movie or file frames: how long
 * the preview holds each animation frame.
 */
namespace LEDCommon.SwfXmlParser
{
    public static class AnimationPlayerConfiuration
    {
        /// <summary>
        /// The stay time given to each previewed animation frame; 0, because animation frames
        /// follow one another at the area's speed without a hold.
        /// </summary>
        public static int AnimationStay = 0;
    }
}
