/*
 * Drives the property collection the way a PropertyGrid does, through TypeDescriptor rows, their
 * converters and their UITypeEditor, with GridSite acting as both edit context and editor service.
 * The tests cover which rows show and their metadata, validation that can refuse or rewrite a
 * value, and text parsing for colours and floats. They also check that a drop-down keeps its list
 * after both picked and typed values.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace DataTypes.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Stands in for the grid: the context of an edit and the editor service that shows the
        /// drop-down, picking the item at PickIndex.
        /// </summary>
        private class GridSite : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public int PickIndex;
            public string[] Shown;

            public IContainer Container { get { return null; } }
            public object Instance { get; set; }
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            /// <summary>
            /// Returning itself here is how an editor gets the drop-down service from the provider
            /// it is handed; any other service request gets null.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }

            public void DropDownControl(Control control)
            {
                // The grid returns from this call once the drop-down closes, so selecting the item
                // before returning makes the editor read it as the user's choice. A control that
                // is not a ListBox would fail the cast.
                ListBox list = (ListBox)control;
                this.Shown = list.Items.Cast<string>().ToArray();
                list.SelectedIndex = this.PickIndex;
            }
        }

        [Fact]
        public void CollectionGivesTheGridItsVisibleRows()
        {
            CustomPropertiesCollection properties = new CustomPropertiesCollection();
            properties.Add(new CustomProperty("Name", "text", "General", false, true));
            properties.Add(new CustomProperty("Colour", new CustomColour(), "Look", true, true, null, "colour", typeof(DynamicDropdownConverter)));
            properties.Add(new CustomProperty("Secret", "hidden", "General", false, false));
            properties.Add(new CustomProperty("Empty", null, "General", false, true));

            // Only rows passing the BrowsableAttribute.Yes filter come back, in insertion order:
            // Secret, made with visible false, is left out, while Empty stays despite its null
            // value.
            PropertyDescriptorCollection rows = TypeDescriptor.GetProperties(properties, new Attribute[] { BrowsableAttribute.Yes });

            Assert.Equal(new[] { "Name", "Colour", "Empty" }, rows.Cast<PropertyDescriptor>().Select(row => row.Name));
            Assert.Equal("General", rows["Name"].Category);
            Assert.False(rows["Name"].IsReadOnly);
            Assert.True(rows["Colour"].IsReadOnly);
            Assert.Equal("colour", rows["Colour"].Description);
            Assert.IsType<DynamicDropdownConverter>(rows["Colour"].Converter);
            Assert.Equal(typeof(CustomPropertiesCollection), rows["Name"].ComponentType);
            // With a null value the row falls back to object as its type and offers no editor.
            Assert.Equal(typeof(object), rows["Empty"].PropertyType);
            Assert.Null(rows["Empty"].GetEditor(typeof(UITypeEditor)));
            // Creating a real grid on the collection and disposing it checks only that binding
            // does not throw.
            new PropertyGrid { SelectedObject = properties }.Dispose();
        }

        [Fact]
        public void EditThroughTheGridIsValidated()
        {
            CustomPropertiesCollection properties = new CustomPropertiesCollection();
            CustomProperty title = new CustomProperty("Title", "Plan", "Text", false, true);
            title.OnValidateValue += (sender, e) =>
            {
                // The handler both refuses empty text and rewrites accepted text, so the stored
                // value can differ from the value that was set.
                if (string.IsNullOrEmpty((string)e.NewValue)) e.Cancel = true;
                else e.NewValue = ((string)e.NewValue).Trim();
            };
            int changes = 0;
            title.OnValueChanged += (sender, e) => changes++;
            properties.Add(title);
            PropertyDescriptor row = TypeDescriptor.GetProperties(properties)["Title"];

            row.SetValue(properties, "");
            Assert.Equal("Plan", row.GetValue(properties));
            Assert.Equal(0, changes);

            // The empty string above was refused, leaving Plan and raising no change event; here
            // the handler's trimmed NewValue is what gets stored, with one change event.
            row.SetValue(properties, "  Next ");
            Assert.Equal("Next", title.Value);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void CustomColourReadsItsText()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(CustomColour));

            Assert.Equal(new CustomColour(10, 20, 30), converter.ConvertFrom("10, 20, 30"));
            // Empty parts between commas and spaces around numbers are skipped, so this still
            // yields three components.
            Assert.Equal(new CustomColour(10, 20, 30), converter.ConvertFrom(" 10,, 20 , ,30"));
            Assert.Equal("10, 20, 30", converter.ConvertToString(new CustomColour(10, 20, 30)));
            // Four or two components are a format error, while 256 is a number out of range and
            // throws OverflowException instead, which fits components from 0 to 255.
            Assert.Throws<FormatException>(() => converter.ConvertFrom("10, 20, 30, 40"));
            Assert.Throws<FormatException>(() => converter.ConvertFrom("10, 20"));
            Assert.Throws<OverflowException>(() => converter.ConvertFrom("10, 20, 256"));
        }

        [Fact]
        public void Float1ReadsItsText()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Float1));

            Assert.Equal(new Float1(0.25f), converter.ConvertFrom(0.25f.ToString(CultureInfo.CurrentCulture)));
            Assert.Throws<FormatException>(() => converter.ConvertFrom("quarter"));
        }

        [Fact]
        public void DynamicDropdownKeepsItsListAfterAChoiceAndAfterTypedText()
        {
            int opened = 0;
            getDropDownListObjects plans = () => { opened++; return new object[] { "Plan A", "Plan B" }; };
            CustomPropertiesCollection properties = new CustomPropertiesCollection();
            CustomProperty plan = new CustomProperty("Plan", new DynamicDropdown("Plan A", plans), "Editors", false, true);
            properties.Add(plan);
            PropertyDescriptor row = TypeDescriptor.GetProperties(properties)["Plan"];
            UITypeEditor editor = (UITypeEditor)row.GetEditor(typeof(UITypeEditor));
            GridSite site = new GridSite { Instance = properties, PropertyDescriptor = row, PickIndex = 1 };

            // site serves as both context and service provider: the editor shows the list,
            // GridSite picks index 1, and the returned Plan B is stored through the row.
            row.SetValue(properties, editor.EditValue(site, site, row.GetValue(properties)));
            Assert.Equal("Plan B", plan.Value.ToString());

            // Typed text goes through the row's converter and is kept even though Plan Z is not
            // one of the listed choices.
            row.SetValue(properties, row.Converter.ConvertFrom(site, CultureInfo.CurrentCulture, "Plan Z"));
            Assert.Equal("Plan Z", plan.Value.ToString());

            site.PickIndex = 0;
            row.SetValue(properties, editor.EditValue(site, site, row.GetValue(properties)));
            Assert.Equal("Plan A", plan.Value.ToString());
            // After a typed value the next drop-down still shows the delegate's two plans, and the
            // delegate has run twice in the whole test.
            Assert.Equal(new[] { "Plan A", "Plan B" }, site.Shown);
            Assert.Equal(2, opened);
        }
    }
}
