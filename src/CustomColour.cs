/*
 * Lets an RGB colour be shown and edited in a Windows Forms property grid. CustomColour stores
 * three bytes. Its type converter parses a comma-separated string into a colour and exposes R, G
 * and B as child properties. Its UI type editor opens a hidden modal form that shows a ColorDialog
 * as soon as it loads, then builds a new CustomColour from the colour picked. The dialog's custom
 * colour swatches are read from and written back to one static array, so swatches saved in one
 * edit reappear in later edits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

[assembly: AssemblyVersion("0.0.0.0")]

namespace DataTypes
{
    /// <summary>
    /// Holds state shared by every CustomColourEditor, with no per-instance copy.
    /// </summary>
    internal class GlobalColourArray
    {
        /// <summary>
        /// Sixteen entries, one for each custom swatch slot in ColorDialog; after an accepted edit
        /// the editor replaces the whole array rather than updating entries.
        /// </summary>
        public static int[] colourArray = new int[]
        {
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216,
                -16777216
        };
    }

    /// <summary>
    /// These attributes connect the type to its string conversion, grid expansion and modal editor,
    /// all defined below.
    /// </summary>
    [TypeConverter(typeof(CustomColourTypeConverter))]
    [Editor(typeof(CustomColourEditor), typeof(UITypeEditor))]
    public class CustomColour
    {
        /// <summary>
        /// The byte type limits each channel to 0–255, so no range check is needed anywhere.
        /// </summary>
        private byte m_r;

        private byte m_g;

        private byte m_b;

        public CustomColour(Color color)
        {
            this.m_r = color.R;
            this.m_g = color.G;
            this.m_b = color.B;
        }

        public CustomColour(byte r, byte g, byte b)
        {
            this.m_r = r;
            this.m_g = g;
            this.m_b = b;
        }

        public CustomColour()
        {
            this.m_r = 0;
            this.m_g = 0;
            this.m_b = 0;
        }

        /// <summary>
        /// When R is edited as a child row, this attribute makes the grid refresh the parent's "r,
        /// g, b" text; G and B use it for the same reason.
        /// </summary>
        [NotifyParentProperty(true)]
        public byte R
        {
            get
            {
                return this.m_r;
            }
            set
            {
                this.m_r = value;
            }
        }

        [NotifyParentProperty(true)]
        public byte G
        {
            get
            {
                return this.m_g;
            }
            set
            {
                this.m_g = value;
            }
        }

        [NotifyParentProperty(true)]
        public byte B
        {
            get
            {
                return this.m_b;
            }
            set
            {
                this.m_b = value;
            }
        }

        /// <summary>
        /// Hidden from the grid so that only R, G and B appear as children. Alpha is dropped on
        /// set, and FromArgb with three arguments always returns an opaque colour.
        /// </summary>
        [Browsable(false)]
        public Color Color
        {
            get
            {
                return Color.FromArgb(this.m_r, this.m_g, this.m_b);
            }
            set
            {
                this.m_r = value.R;
                this.m_g = value.G;
                this.m_b = value.B;
            }
        }

        /// <summary>
        /// Produces "r, g, b", for example "255, 128, 0". ConvertFrom can parse this text back into
        /// the same value.
        /// </summary>
        public override string ToString()
        {
            string separator = ", ";
            return string.Concat(new string[]
            {
                this.m_r.ToString(),
                separator,
                this.m_g.ToString(),
                separator,
                this.m_b.ToString()
            });
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a base
        /// instance even when their channels match.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual;
            if (obj == null)
            {
                isEqual = false;
            }
            else if (GetType() != obj.GetType())
            {
                isEqual = false;
            }
            else
            {
                // The type check above guarantees that this cast succeeds.
                CustomColour value = obj as CustomColour;
                isEqual = (value.m_r == this.m_r);
                isEqual = (isEqual && value.m_g == this.m_g);
                isEqual = (isEqual && value.m_b == this.m_b);
            }
            return isEqual;
        }
    }

    internal class CustomColourTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Non-blank parts fill R, G and B in order. For example, "10, ,20,30" skips the blank part
        /// and gives R=10, G=20, B=30.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result;
            if (value.GetType() == typeof(string))
            {
                string text = (string) value;
                string[] parts = text.Split(new char[] { ',' });
                CustomColour customColour = new CustomColour(0, 0, 0);
                int partCount = 0;
                IEnumerator enumerator = parts.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string part = (string) enumerator.Current;
                    // Whitespace-only parts are skipped and not counted, so extra or trailing
                    // commas do no harm.
                    if (!part.Trim().Equals(""))
                    {
                        if (partCount == 0)
                        {
                            // Convert.ToByte accepts surrounding spaces. It throws FormatException
                            // for non-numeric text and OverflowException for values above 255.
                            customColour.R = Convert.ToByte(part);
                        }
                        else if (partCount == 1)
                        {
                            customColour.G = Convert.ToByte(part);
                        }
                        else if (partCount == 2)
                        {
                            customColour.B = Convert.ToByte(part);
                        }
                        // Non-blank parts after the third are still counted even though they are
                        // not assigned.
                        partCount = partCount + 1;
                    }
                }
                // This rejects both too few and too many values: "1,2" gives a count of 2 and
                // "1,2,3,4" gives 4, and both throw.
                if (partCount != 3)
                {
                    throw new FormatException("Invalid string format. The required format is a comma separated list of 3 bytes (0-255).");
                }
                result = customColour;
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        /// <summary>
        /// Lets the grid expand the value into child rows, using the filter attributes the grid
        /// passes in.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(typeof(CustomColour), attributes);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// A form with no controls of its own. It exists only to host the ColorDialog inside the modal
    /// loop of the editor service.
    /// </summary>
    internal class CustomColourSelector : Form
    {
        private ColorDialog m_colourDialog;

        private CustomColour m_colour;

        private Container components;

        public CustomColourSelector()
        {
            this.InitializeComponent();
        }

        public ColorDialog ColourDialog
        {
            get
            {
                return this.m_colourDialog;
            }
        }

        public CustomColour Colour
        {
            get
            {
                return this.m_colour;
            }
            set
            {
                this.m_colour = value;
            }
        }

        public void SetCustomColorsArray(int[] colourArray)
        {
            this.m_colourDialog.CustomColors = colourArray;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// FullOpen shows the custom colour panel from the start, so the shared swatches are
        /// visible at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_colourDialog = new ColorDialog();
            this.m_colourDialog.FullOpen = true;
            this.m_colour = new CustomColour();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColourSelector";
            this.ShowInTaskbar = false;
            this.Text = "Colour Selector";
            this.Load += this.OnLoad;
            this.ResumeLayout();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Set first, so that cancelling or closing the colour dialog reports Cancel to the
            // caller.
            this.DialogResult = DialogResult.Cancel;
            if (this.m_colourDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Copies into the existing m_colour instance; the editor reads it through the
                // Colour property after the form closes.
                this.m_colour.R = this.m_colourDialog.Color.R;
                this.m_colour.G = this.m_colourDialog.Color.G;
                this.m_colour.B = this.m_colourDialog.Color.B;
                this.DialogResult = DialogResult.OK;
            }
            // Closing from the Load handler ends the modal loop right after the colour dialog
            // returns, so the empty form is barely seen.
            this.Close();
        }
    }

    internal class CustomColourEditor : UITypeEditor
    {
        /// <summary>
        /// A single brush is kept for the editor's lifetime, and its colour is reassigned on each
        /// paint.
        /// </summary>
        private SolidBrush m_backgroundBrush;

        public CustomColourEditor()
        {
            this.m_backgroundBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Returns the original value unchanged unless a context, a provider, an editor service and
        /// an OK result are all present.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && provider != null)
            {
                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (editorService != null)
                {
                    CustomColour current;
                    if (value != null)
                    {
                        current = (CustomColour) value;
                    }
                    else
                    {
                        // A null value is treated as black, which becomes the dialog's initial
                        // selection.
                        current = new CustomColour();
                        current.R = 0;
                        current.G = 0;
                        current.B = 0;
                    }
                    CustomColourSelector selector = new CustomColourSelector();
                    // Seeds the dialog's swatches from the shared array before it opens.
                    selector.ColourDialog.CustomColors = GlobalColourArray.colourArray;
                    selector.ColourDialog.Color = Color.FromArgb(current.R, current.G, current.B);
                    if (editorService.ShowDialog(selector) == DialogResult.OK)
                    {
                        // Stores the swatches the user may have changed, so the next edit opens
                        // with them.
                        GlobalColourArray.colourArray = selector.ColourDialog.CustomColors;
                        // A new instance is returned, so the object passed in as value is not
                        // modified.
                        CustomColour result = new CustomColour();
                        result.R = selector.Colour.R;
                        result.G = selector.Colour.G;
                        result.B = selector.Colour.B;
                        return result;
                    }
                }
                return value;
            }
            return value;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // The exact type check means subclasses of CustomColour get no swatch painted.
            if (e != null && e.Value != null && e.Value.GetType() == typeof(CustomColour))
            {
                Color color = ((CustomColour) e.Value).Color;
                this.m_backgroundBrush.Color = color;
                // Fills the small preview rectangle the grid draws beside the value text.
                e.Graphics.FillRectangle(this.m_backgroundBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }
        }

        /// <summary>
        /// Returning true tells the grid to call PaintValue for this type.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// Carries a proposed new value and a Cancel flag, which starts as false.
    /// </summary>
    public class CustomPropertyChangeEventArgs : EventArgs
    {
        private object m_newValue;

        private bool m_cancel;

        public object NewValue
        {
            get
            {
                return this.m_newValue;
            }
            set
            {
                this.m_newValue = value;
            }
        }

        public bool Cancel
        {
            get
            {
                return this.m_cancel;
            }
            set
            {
                this.m_cancel = value;
            }
        }
    }
}
