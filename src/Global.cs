/*
 * Defines the ASP.NET application class and its class-reference factory. TGlobal's static
 * constructor runs the Global.Units.Global unit's class constructor first. The nested MetaTGlobal
 * singleton records TGlobal's type handle and builds new TGlobal instances on request.
 */
using System;
using System.Web;
using Borland.Delphi;

namespace Global
{
    [TUnitName("Global")]
    public class TGlobal : System.Web.HttpApplication
    {
        static TGlobal()
        {
            // Forcing this here means the unit's initialization is done before any TGlobal member
            // runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(Global.Units.Global).TypeHandle);
        }

        public TGlobal()
        {
        }

        // Support class that serves as the factory for all TGlobal instances.
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTGlobal : Borland.Delphi.a
        {
            public static TGlobal.MetaTGlobal Instance = new TGlobal.MetaTGlobal();

            public MetaTGlobal()
            {
                FInstanceTypeHandle = typeof(TGlobal).TypeHandle;
            }

            static MetaTGlobal()
            {
                // Runs TGlobal's class constructor, and through it the unit's, before the factory
                // is first used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(TGlobal).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TGlobal();
            }
        }
    }
}
