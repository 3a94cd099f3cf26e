/*
 * Builds six grid properties, shows the collection as the SelectedObject of a PropertyGrid that
 * fills a form, and runs that form as the application's message loop. The properties are a
 * validated text, one for each library value type, a read-only entry and a hidden one.
 */
using System;
using System.Windows.Forms;
using DataTypes;

namespace Example
{
    /// <summary>
    /// Shows the library's grid types in a PropertyGrid.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for COM-based features
        /// such as the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            CustomProperty title = new CustomProperty("Title", "Plan", "Text", false, true, null, "An empty title is refused.");
            // Setting Cancel refuses the edit; a value that is not a string becomes null through
            // the as cast and is refused too.
            title.OnValidateValue += (sender, e) => e.Cancel = string.IsNullOrEmpty(e.NewValue as string);

            CustomPropertiesCollection properties = new CustomPropertiesCollection();
            properties.Add(title);
            properties.Add(new CustomProperty("Colour", new CustomColour(255, 128, 0), "Editors", false, true, null, "Pick a colour."));
            properties.Add(new CustomProperty("Level", new Float1(0.5f), "Editors", false, true, null, "Move the slider."));
            properties.Add(new CustomProperty("Plan", new DynamicDropdown("Plan A", () => new object[] { "Plan A", "Plan B", "Plan C" }), "Editors", false, true, null, "Choose a plan."));
            properties.Add(new CustomProperty("Version", "1.0", "Fixed", true, true, null, "Read-only."));
            // Created with visible false, so the grid leaves this row out.
            properties.Add(new CustomProperty("Hidden", "not shown", "Fixed", false, false, null, "Made with visible false."));

            Form window = new Form();
            window.Text = "DataTypes example";
            window.Width = 420;
            window.Height = 400;
            window.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = properties });
            Application.Run(window);
        }
    }
}
