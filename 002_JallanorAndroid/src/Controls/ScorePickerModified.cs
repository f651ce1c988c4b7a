/*
 * A NumberPicker whose labels come from integer "min" and "max" attributes in its XML, with its
 * appearance changed through Java reflection. When inflated from XML, ProcessAttributeSet first
 * restyles the text and wheel, then builds one label per value and sets a matching range; the
 * context-only constructor does neither.
 */
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang.Reflect;

namespace Jallanor.Android.Controls
{
    public class ScorePickerModified : NumberPicker
    {
        public ScorePickerModified(Context context) : base(context) { }

        public ScorePickerModified(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ProcessAttributeSet(attrs);
        }

        public ScorePickerModified(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            ProcessAttributeSet(attrs);
        }

        private void ProcessAttributeSet(IAttributeSet attrs)
        {
            ModifyNumberPickerAttributes(this, Color.White);
            // Both are read with no namespace and default to 0 when missing, which yields an empty
            // label array.
            var min = attrs.GetAttributeIntValue(null, "min", 0);
            var max = attrs.GetAttributeIntValue(null, "max", 0);
            // One label per wheel value from min to max - 1, indexed by value - min as the picker
            // reads them.
            var values = new string[max - min];
            for (var i = min; i < max; i++)
            {
                // Values below 1 show as themselves and values from 1 up show one higher, so 1 is
                // never displayed: min 0 and max 4 give labels 0, 2, 3, 4 for values 0 to 3.
                if (i < 1)
                {
                    values[i - min] = i.ToString(CultureInfo.InvariantCulture);
                }
                else if (i >= 1)
                {
                    values[i - min] = (i + 1).ToString(CultureInfo.InvariantCulture);
                }
            }
            SetDisplayedValues(values);
            MinValue = min;
            // max is exclusive, so MinValue to MaxValue spans exactly max - min values, one per
            // label.
            MaxValue = max - 1;
        }

        private bool ModifyNumberPickerAttributes(NumberPicker numberPicker, Color color)
        {
            var count = numberPicker.ChildCount;
            for (var i = 0; i < count; i++)
            {
                var child = numberPicker.GetChildAt(i);
                if (!(child is EditText)) continue;
                try
                {
                    // Both fields are private to NumberPicker, the superclass of this picker's
                    // Java class; if either lookup or access fails, the exception is swallowed and
                    // the next child is tried.
                    var selectorWheelPaintField = numberPicker.Class.Superclass.GetDeclaredField("mSelectorWheelPaint");
                    selectorWheelPaintField.Accessible = true;
                    var selectionDividerField = numberPicker.Class.Superclass.GetDeclaredField("mSelectionDivider");
                    selectionDividerField.Accessible = true;
                    // Clearing the selection divider drawable removes the divider.
                    selectionDividerField.Set(numberPicker, null);
                    ((EditText)child).SetTextColor(color);
                    ((EditText)child).SetTextSize(ComplexUnitType.Dip, 60f);
                    ((EditText)child).SetTypeface(Typeface.Default, TypefaceStyle.Bold);
                    ((Paint)selectorWheelPaintField.Get(numberPicker)).Color = color;
                    ((Paint)selectorWheelPaintField.Get(numberPicker)).TextSize = ((EditText)child).TextSize;
                    ((Paint)selectorWheelPaintField.Get(numberPicker)).SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));
                    // Redraw and remeasure so the new paint and text size take effect.
                    numberPicker.Invalidate();
                    numberPicker.RequestLayout();
                    // Stops at the first EditText styled; a false result means none was, and
                    // ProcessAttributeSet ignores it.
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }
    }
}
