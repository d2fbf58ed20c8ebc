/*
 * Lets the property panel choose an area's movie by name from its library: the background movies
 * when the area's movie is a background movie (one without text parameters), the text movies
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace LEDEffect
{
    /// <summary>
    /// Converts between an area's SwfMovie and its name for the property panel, offering the movies
    /// of one library as a closed list.
    /// </summary>
    public class SwfMovieConverter : TypeConverter
    {
        /// <summary>
        /// Reads the property's current value through the context: a movie with no MovieParam
        /// selects the background library; a null context, descriptor, instance or value, or a
        /// movie with parameters, selects the text library.
        /// </summary>
        private static IEnumerable<SwfMovie> Library(ITypeDescriptorContext context)
        {
            SwfMovie current = context == null || context.PropertyDescriptor == null || context.Instance == null
                ? null : context.PropertyDescriptor.GetValue(context.Instance) as SwfMovie;
            return current != null && current.MovieParam == null
                ? SwfBackgroundResourceManager.BackgroundMovies : SwfTextResourceManager.SwfTextMovies;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True makes the list closed, so a name typed into the panel must match a library
            // movie.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is a fresh copy of the library each time it is asked for.
            return new StandardValuesCollection(new List<SwfMovie>(Library(context)));
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string name = value as string;
            if (name == null)
                return base.ConvertFrom(context, culture, value);
            // Searches the same library the list came from, by exact name; with duplicate names
            // the first in library order wins, and a name found nowhere throws.
            foreach (SwfMovie movie in Library(context))
            {
                if (movie.MovieData.Name == name)
                    return movie;
            }
            throw new ArgumentException(name);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            SwfMovie movie = value as SwfMovie;
            if (destinationType == typeof(string) && movie != null)
                return movie.MovieData == null ? "" : movie.MovieData.Name;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
