using System;
using System.Reflection;
using System.Windows.Forms;

namespace GalteRex
{
    /// <summary>
    /// Shows the program's product name and version, both taken from its assembly.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();

            Assembly assembly = typeof(AboutBox1).Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            lblProductName.Text = product.Product;
            lblVersion.Text = "Version " + assembly.GetName().Version;
            Text = "About " + product.Product;
        }
    }
}
