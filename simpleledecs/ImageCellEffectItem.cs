/*
 * Pairs an ImageCellEffect with a set of UITextItem entries given at construction.
 */
using LEDCommon;
using LEDLib;
using System.Collections.Generic;

namespace simpleledecs
{
    class ImageCellEffectItem
    {
        private IEnumerable<UITextItem> UITexts { get; set; }
        public ImageCellEffect Effect { get; private set; }
        public ImageCellEffectItem(IEnumerable<UITextItem> uiText, ImageCellEffect effect)
        {
            UITexts = uiText;
            Effect = effect;
        }
        public string Text
        {
            get
            {
                // Text always returns null, whatever texts were passed in.
                return null;
            }
        }
    }
}
