/*
 * Fills the About box from attributes of the executing assembly while the form is being built.
 */
using System.Reflection;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// The Help/About box: product, version, copyright and company of this assembly.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            // InitializeComponent must run first, because it creates the labels set below.
            InitializeComponent();
            Assembly asm = Assembly.GetExecutingAssembly();
            // GetCustomAttribute returns null for an attribute the assembly lacks; the product
            // line then falls back to the assembly name, and the other fields go blank.
            AssemblyProductAttribute product = (AssemblyProductAttribute)asm.GetCustomAttribute(typeof(AssemblyProductAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)asm.GetCustomAttribute(typeof(AssemblyCopyrightAttribute));
            AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)asm.GetCustomAttribute(typeof(AssemblyCompanyAttribute));
            AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)asm.GetCustomAttribute(typeof(AssemblyDescriptionAttribute));
            this.Text = "About " + asm.GetName().Name;
            labelProductName.Text = product == null ? asm.GetName().Name : product.Product;
            labelVersion.Text = "Version " + asm.GetName().Version.ToString();
            labelCopyright.Text = copyright == null ? "" : copyright.Copyright;
            labelCompanyName.Text = company == null ? "" : company.Company;
            textBoxDescription.Text = description == null ? "" : description.Description;
        }
    }
}
