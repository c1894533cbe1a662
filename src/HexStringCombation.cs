/*
 * Binds a fixed-width slice of a text to an attached Value: Index is the start, Length is the
 * width (2 by default) and Source holds the whole text. Setting Value splices it into Source, and
 * setting Source reads the slice back into Value. The two callbacks feed each other until a value
 * comes back unchanged and WPF raises no further callback. Index and Length have no callbacks, so
 * they must already hold their values when Source or Value changes; changing them later moves
 * nothing.
 */
using System;
using System.Windows;

namespace Valrivik
{
    public class HexStringCombation : DependencyObject
    {
        public static void SetIndex(DependencyObject d, int value)
        {
            d.SetValue(IndexProperty, value);
        }
        public static int GetIndex(DependencyObject d)
        {
            return (int)d.GetValue(IndexProperty);
        }

        public static void SetLength(DependencyObject d, int value)
        {
            d.SetValue(LengthProperty, value);
        }
        public static int GetLength(DependencyObject d)
        {
            return (int)d.GetValue(LengthProperty);
        }

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached("Source",
                typeof(string),
                typeof(HexStringCombation),
                new FrameworkPropertyMetadata(SourceChangedCallback));

        public static void SetSource(DependencyObject d, string value)
        {
            d.SetValue(SourceProperty, value);
        }

        public static string GetSource(DependencyObject d)
        {
            return (string)d.GetValue(SourceProperty);
        }

        public static readonly DependencyProperty IndexProperty =
            DependencyProperty.RegisterAttached("Index",
                typeof(int),
                typeof(HexStringCombation),
                new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty LengthProperty =
            DependencyProperty.RegisterAttached("Length",
                typeof(int),
                typeof(HexStringCombation),
                new FrameworkPropertyMetadata(2));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.RegisterAttached("Value",
                typeof(string),
                typeof(HexStringCombation),
                new FrameworkPropertyMetadata(ValueChangedCallback));

        public static void SetValue(DependencyObject d, string value)
        {
            d.SetValue(ValueProperty, value);
        }
        public static string GetValue(DependencyObject d)
        {
            // Computes the slice from Source instead of reading the stored Value, so it throws
            // when Source is null or shorter than Index plus Length.
            return GetSource(d).Substring(GetIndex(d), GetLength(d));
        }

        static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = GetSource(d);
            var val = (string)e.NewValue;
            var index = GetIndex(d);
            var len = GetLength(d);
            if(val == null)
            {
                // Set by SourceChangedCallback when Source holds no slice; nothing to write back.
                return;
            }
            if(string.IsNullOrEmpty(source))
            {
                // Example with Index 2, Length 2 and Value "AB": an empty Source becomes
                // "00AB0000", with Index zeros before the value and Index plus Length zeros after
                // it.
                var text = new string('0', index) + val + new string('0', index+len);
                SetSource(d, text);
            }
            else
            {
                // Replaces exactly Length characters, after zeros fill out a Source shorter than
                // Index plus Length. A value of another length makes Source grow or shrink and
                // shifts every later slice.
                source = source.PadRight(index + len, '0');
                // Example: Source "11223344" with Index 2 and Value "AB" becomes "11AB3344".
                var text = source.Substring(0, index) + val + source.Substring(index+len);
                SetSource(d, text);
            }
        }

        static void SourceChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (string)e.NewValue;
            var index = GetIndex(d);
            var len = GetLength(d);
            // A null Source, or one shorter than Index plus Length, leaves Value empty.
            var val = source != null && source.Length >= index + len ? source.Substring(index, len) : null;
            SetValue(d, val);
        }
    }
}
