/*
 * Contract for swf caption items: generate animation, and relocate through a string-to-SwfMovie
 * function.
 */
using System;

namespace LEDEntity
{
    ///<summary>
    ///swf动画字幕接口
    ///</summary>
    public interface ISwfText
    {
        void GenerateAnimation();

        void Relocate(LEDCommon.Func<string, LEDEffect.SwfMovie> getMovieFunc);
    }
}
