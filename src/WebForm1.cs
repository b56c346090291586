/*
 * Defines a web page whose Load handler does nothing, plus a class reference object that creates
 * the page and records its type for TObjectHelper's reflection-based queries.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;

namespace WebForm1
{
    [TUnitName("WebForm1")]
    public class TWebForm1 : System.Web.UI.Page
    {
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Page_Load(Object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent must run here so that Page_Load is attached before the Load event
        /// fires. Without the call, the handler is never registered.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion

        static TWebForm1()
        {
            // Forces the WebForm1 unit's class constructor to run before any page instance exists.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(WebForm1.Units.WebForm1).TypeHandle);
        }

        public TWebForm1()
        {
        }

        // Support class that serves as the factory for all TWebForm1 instances.
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWebForm1 : Borland.Delphi.a
        {
            public static TWebForm1.MetaTWebForm1 Instance = new TWebForm1.MetaTWebForm1();

            public MetaTWebForm1()
            {
                // TObjectHelper.ClassInfo and ClassName read this handle, so ClassName returns
                // "TWebForm1".
                FInstanceTypeHandle = typeof(TWebForm1).TypeHandle;
            }

            static MetaTWebForm1()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(TWebForm1).TypeHandle);
            }

            /// <summary>
            /// Factory method that returns a new page on every call.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TWebForm1();
            }
        }
    }
}
