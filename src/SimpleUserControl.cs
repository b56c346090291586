/*
 * Defines a web user control that carries one string through its Text property, plus a class
 * reference object that can create the control and report its type. The control attaches its Load
 * handler during OnInit, and its static constructor forces the SimpleUserControl unit's class
 * constructor to run first.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Borland.Delphi;

namespace SimpleUserControl
{
    [TUnitName("SimpleUserControl")]
    public class TWebUserControl1 : System.Web.UI.UserControl
    {

        /// <summary>
        /// Backing store for Text. It is null until set, and it is internal, so code in the same
        /// assembly can bypass the property.
        /// </summary>
        internal String fText;

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Page_Load(Object sender, System.EventArgs e)
        {
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion

        /// <summary>
        /// Browsable(true) lists this property in the designer's property grid.
        /// </summary>
        [Browsable(true)]
        public String Text {
            get {
                return fText;
            }
            set {
                this.fText = value;
            }
        }

        static TWebUserControl1()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(SimpleUserControl.Units.SimpleUserControl).TypeHandle);
        }

        public TWebUserControl1()
        {
        }

        // Support class that serves as the factory for all TWebUserControl1 instances.
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTWebUserControl1 : Borland.Delphi.a
        {
            /// <summary>
            /// TObjectHelper.ClassType finds this field because its type equals the nested class,
            /// so this object is the control's class reference. FClassParent is never set here, so
            /// ClassParent returns null.
            /// </summary>
            public static TWebUserControl1.MetaTWebUserControl1 Instance = new TWebUserControl1.MetaTWebUserControl1();

            public MetaTWebUserControl1()
            {
                FInstanceTypeHandle = typeof(TWebUserControl1).TypeHandle;
            }

            static MetaTWebUserControl1()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(TWebUserControl1).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TWebUserControl1();
            }
        }

    }
}
