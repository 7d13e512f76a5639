/*
 * Fills the About box from this assembly's metadata: the product name from its AssemblyProduct
 * attribute and the version from its assembly name.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Pridevex.PCController.UI
{
	/// <summary>
	/// Help > About: product name and version.
	/// </summary>
	public partial class AboutBox : Form
	{
		#region Constructors

		public AboutBox()
		{
			InitializeComponent();
			Assembly assembly = typeof(AboutBox).Assembly;
			// Indexing with [0] throws if the assembly carries no AssemblyProduct attribute.
			string productName = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
			this.productNameLabel.Text = productName;
			this.versionLabel.Text = "Version " + assembly.GetName().Version;
			this.Text = "About " + productName;
		}

		#endregion //Constructors
	}
}
