/*
 * Binds one bit of a byte held as text to a boolean through attached properties: Source is the
 * byte written in Base, Index picks the bit and Value mirrors it. Setting Value rewrites Source
 * with that bit set or cleared, and setting Source recomputes Value, so each callback triggers the
 * other. WPF ends the exchange because it raises a property's changed callback only when the value
 * actually changes. Index and Base have no callbacks, so changing them later leaves Value as it
 * was until Source changes again.
 */
using System;
using System.Windows;

namespace Valrivik
{
    public class BitCombation : DependencyObject
    {
        /// <summary>
        /// Defaults to "00"; the text must parse in the current Base, or Convert.ToByte throws.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached("Source",
                typeof (string),
                typeof (BitCombation),
                new FrameworkPropertyMetadata("00", SourceChangedCallback));

        public static void SetIndex(DependencyObject d, int value)
        {
            d.SetValue(IndexProperty, value);
        }
        public static int GetIndex(DependencyObject d)
        {
            return (int) d.GetValue(IndexProperty);
        }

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
                typeof(BitCombation),
                new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.RegisterAttached("Value",
                typeof (bool),
                typeof (BitCombation),
                new FrameworkPropertyMetadata(ValueChangedCallback));

        public static void SetValue(DependencyObject d, bool value)
        {
            d.SetValue(ValueProperty, value);
        }
        public static bool GetValue(DependencyObject d)
        {
            return (bool)d.GetValue(ValueProperty);
        }

        /// <summary>
        /// Bit masks for positions 0 to 7; an Index outside that range makes both callbacks throw
        /// IndexOutOfRangeException.
        /// </summary>
        static int[] powers = new[]{ 1, 2, 4, 8, 16, 32, 64, 128 };

        static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = GetSource(d);
            // Example with Base 16 and Source "0A": sourceByte is 10, and turning off Index 1
            // gives 10 & ~2 = 8, written back as "08".
            int sourceByte = Convert.ToByte(source, GetBase(d));
            var index = GetIndex(d);
            var pow = powers[index];
            var val = (bool)e.NewValue;
            if(val)
            {
                sourceByte |= pow;
            }
            else
            {
                sourceByte &= (~pow);
            }
            // Written in Base, upper-case and at least two digits, so SourceChangedCallback reads
            // it back in the same Base.
            var text = Convert.ToString(sourceByte, GetBase(d)).ToUpper().PadLeft(2, '0');

            SetSource(d, text);
        }

        /// <summary>
        /// Convert.ToByte and Convert.ToString accept only bases 2, 8, 10 and 16, so any other Base
        /// makes both callbacks throw.
        /// </summary>
        public static readonly DependencyProperty BaseProperty =
            DependencyProperty.RegisterAttached("Base",
                typeof(int),
                typeof(BitCombation),
                new FrameworkPropertyMetadata(10));

        public static void SetBase(DependencyObject d, int value)
        {
            d.SetValue(BaseProperty, value);
        }
        public static int GetBase(DependencyObject d)
        {
            return (int)d.GetValue(BaseProperty);
        }

        static void SourceChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var source = (string)e.NewValue;
            var sourceByte = Convert.ToByte(source, GetBase(d));
            var index = GetIndex(d);
            var pow = powers[index];
            // Example: Source "0A" in Base 16 with Index 3 gives 10 & 8 = 8, so Value becomes
            // true.
            var val = (sourceByte&pow)!=0;
            SetValue(d, val);
        }
    }
}
