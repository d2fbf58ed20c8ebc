/*
 * The settings of one background movie, in the order its Property.xml lists them.
 */
using System;
using System.Collections.Generic;

namespace LEDLib
{
    [Serializable]
    public class PropertyList : List<Property>
    {
    }
}
