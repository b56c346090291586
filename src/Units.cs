/*
 * Runs unit initialization in a fixed order through static constructors. Each unit class forces
 * the System class's static constructor with RunClassConstructor before calling its own
 * Initialize. UserControl forces System, Global, WebForm1 and SimpleUserControl in that order. The
 * runtime runs a static constructor at most once, so forcing one that has already run does
 * nothing.
 */
namespace Borland.Delphi.Units {
    using Encoding = global::System.Text.Encoding;

    public sealed class System {
        // The Encoding of the current default code page.
        public static readonly Encoding AnsiEncoding = Encoding.Default;

        static System() {
            // Initialize is public, so a direct call runs its body again after this call.
            Initialize();
        }

        public static void Initialize() {
        }
    }
}

namespace Global.Units {
    public sealed class Global {
        private static class UnitTypes {
            private static TGlobal TGlobal;
        }

        static Global() {
            // Forcing System first means AnsiEncoding is set before Global's Initialize runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize() {
        }
    }
}

namespace WebForm1.Units {
    public sealed class WebForm1 {
        private static class UnitTypes {
            private static TWebForm1 TWebForm1;
        }

        static WebForm1() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize() {
        }
    }
}

namespace SimpleUserControl.Units {
    public sealed class SimpleUserControl {
        private static class UnitTypes {
            private static TWebUserControl1 TWebUserControl1;
        }

        static SimpleUserControl() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize() {
        }
    }
}

namespace UserControl.Units {
    public sealed class UserControl {
        static UserControl() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // Global and the two form units are forced after System, so their Initialize bodies
            // run before UserControl's own Initialize.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Global.Units.Global).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebForm1.Units.WebForm1).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SimpleUserControl.Units.SimpleUserControl).TypeHandle);
            Initialize();
        }

        public static void Initialize() {
        }
    }
}
