//-----------------------------------------------------------------------------
// Description: Defines a Float1Editor class that is a user control
// visualized as a trackbar and text box for editing the value of type Float1.
//-----------------------------------------------------------------------------
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataTypes.GenericControls
{
	/// <summary>
	/// Summary description for Float1Editor.
	/// </summary>
	public class Float1Editor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.TextBox textBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by any slider move or key press, even if the number did not change, so the caller
		/// can tell a real edit from merely closing the drop-down.
		/// </summary>
		private bool m_valueChanged;
		/// <summary>
		/// The value last set, given back when the text box holds no number.
		/// </summary>
		private Float1 m_value;

		public Float1Editor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_valueChanged = false;
			m_value = new Float1(0);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				try
				{
					if( components != null )
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}	
			else
			{
				base.Dispose(false);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.textBox1 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(3, 3);
			this.trackBar1.Maximum = 100;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(218, 45);
			this.trackBar1.TabIndex = 0;
			this.trackBar1.TickFrequency = 0;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(225, 3);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(59, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
			// 
			// Float1Editor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.trackBar1);
			this.Name = "Float1Editor";
			this.Size = new System.Drawing.Size(287, 31);
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Clamps to the slider range, because setting Value outside Minimum to Maximum throws.
		/// </summary>
		private void SetTrackbarValue( int value )
		{
			if( value < trackBar1.Minimum )
			{
				trackBar1.Value = trackBar1.Minimum;
			}
			else if( value > trackBar1.Maximum )
			{
				trackBar1.Value = trackBar1.Maximum;
			}
			else
			{
				trackBar1.Value = value;
			}
		}

		private void textBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// The text is scaled onto the 0 to 100 slider, e.g. "0.37" gives 37 and "2.5"
				// gives 250, which the slider clamps to 100.
				int newTrackbarValue = ( int ) ( Convert.ToSingle( textBox1.Text ) * 100.0 );
				SetTrackbarValue( newTrackbarValue );
				m_valueChanged = true;
			}
			catch(OverflowException ) 
			{
				//The user entered value has precision that overflows/underflows across the set number range allowed up to 2 decimals
				//Ignore this error as we are still editing 
			}
			catch(FormatException )
			{
			}
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			// Reverses the scaling, e.g. position 42 gives 0.42.
			float trackbarValue = (float) ( trackBar1.Value / 100.0 );
			textBox1.Text = trackbarValue.ToString();
			m_valueChanged = true;
		}

		public bool ValueChanged
		{
			get
			{
				return m_valueChanged;
			}
		}

		public Float1 Value
		{
			get
			{
				try
				{
					// The text box, not the slider, is the source of truth, so typed values above
					// 1 or with more than two decimals survive unchanged.
					float curValue= Convert.ToSingle(this.textBox1.Text);
					return new Float1(curValue);
				}
				catch(OverflowException)
				{
					// Bad text reads back as the value last set rather than throwing into the grid.
					return m_value;
				}
				catch(FormatException )
				{
					return m_value;
				}
			}
			set
			{
				// The text gets the exact value while the slider is set to the scaled, truncated
				// and clamped position.
				m_value = value;
				this.textBox1.Text = value.Value.ToString();
				SetTrackbarValue( (int)( value.Value * 100.0 ) );
			}
		}
	}
}
