using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using System.IO;
using System.Web;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Borland.Delphi
{
    #region Types

    [TUnitName("Borland.Delphi.System")]
    public class ERuntimeError : Exception
    {
        /// <summary>
        /// Makes sure the Borland.Delphi.Units.System unit is initialized before this type is used.
        /// Every class in this file does the same.
        /// </summary>
        static ERuntimeError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Delphi.Units.System).TypeHandle);
        }

        public ERuntimeError()
        {
        }

        public ERuntimeError(String message) : base(message)
        {
        }

        public ERuntimeError(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        // Here is the support class for the Delphi class. This class
        // exposes the constructors of the Delphi class, and is the class
        // that the support classes of its descendants derive from.
        [CLSCompliant(false), ComVisible(false)]
        public class aw : a
        {
            // At module initialization, create one 
            // of these support class objects. This support 
            // class object serves as the factory for all ERuntimeError instances. 
            public static ERuntimeError.aw di = new ERuntimeError.aw();

            /// <summary>
            /// FClassParent is left null, so ClassParent ends the chain at ERuntimeError.
            /// </summary>
            public aw()
            {
                FInstanceTypeHandle = typeof(ERuntimeError).TypeHandle;
            }
            static aw()
            {
                // Force the type constructor of the Delphi class to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(ERuntimeError).TypeHandle);
            }

            // These are the factory methods for each constructor - these make it possible to 
            // construct an instance of this Delphi class in just one line of code, from outside the class.
            public virtual object __n44d8890f883820620ec58307()
            {
                // Each Meta class overrides these, so a call through an ERuntimeError.aw reference
                // builds the derived class; MetaEDiskFull.Instance yields an EDiskFull.
                return new Borland.Delphi.ERuntimeError();
            }
            public virtual object __n44d8890f883820620ec58307
                (String message)
            {
                return new Borland.Delphi.ERuntimeError(message);
            }
            public virtual object __n44d8890f883820620ec58307
                (String message, Exception innerException)
            {
                return new Borland.Delphi.ERuntimeError(message, innerException);
            }
        }
    }

    // The class reference: what a Delphi class type stands for at run time.
    // Each support (Meta) class derives from it and says which class it
    // makes and which class reference is its parent's.
    [CLSCompliant(false), ComVisible(false)]
    public class a
    {
        /// <summary>
        /// Handle of the class this reference builds; ClassInfo and every name and inheritance
        /// check read it.
        /// </summary>
        protected internal RuntimeTypeHandle FInstanceTypeHandle;
        /// <summary>
        /// The ancestor's class reference; null at the root of a chain.
        /// </summary>
        protected internal a FClassParent;
    }

    [TUnitName("Borland.Delphi.System")]
    public class EDiskFull : ERuntimeError
    {
        static EDiskFull()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Delphi.Units.System).TypeHandle);
        }

        public EDiskFull()
        {
        }

        public EDiskFull(String message) : base(message)
        {
        }

        public EDiskFull(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        // Here is the support class for the Delphi class. This class
        // exposes the constructors of the Delphi class.
        [CLSCompliant(false), ComVisible(false)]
        public class MetaEDiskFull : ERuntimeError.aw
        {
            // At module initialization, create one 
            // of these support class objects. This support 
            // class object serves as the factory for all EDiskFull instances. 
            public static EDiskFull.MetaEDiskFull Instance = new EDiskFull.MetaEDiskFull();
            static MetaEDiskFull()
            {
                // Force the type constructor of the Delphi class to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(EDiskFull).TypeHandle);
            }
            public MetaEDiskFull()
            {
                FInstanceTypeHandle = typeof(EDiskFull).TypeHandle;
                // Every ERuntimeError descendant shares the single aw.di as its parent.
                // ClassParent therefore returns the same object that ClassType gives for an
                // ERuntimeError.
                FClassParent = ERuntimeError.aw.di;
            }
            // These are the factory methods for each constructor - these make it possible to 
            // construct an instance of this Delphi class in just one line of code, from outside the class.
            public override object __n44d8890f883820620ec58307()
            {
                return new Borland.Delphi.EDiskFull();
            }
            public override object __n44d8890f883820620ec58307(
                String message)
            {
                return new Borland.Delphi.EDiskFull(message);
            }
            public override object __n44d8890f883820620ec58307
                (String message, Exception innerException)
            {
                return new Borland.Delphi.EDiskFull(message, innerException);
            }
        }
    }

    [TUnitName("Borland.Delphi.System")]
    public class EInvalidInput : ERuntimeError
    {
        static EInvalidInput()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Delphi.Units.System).TypeHandle);
        }

        public EInvalidInput()
        {
        }

        public EInvalidInput(String message) : base(message)
        {
        }

        public EInvalidInput(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        // Here is the support class for the Delphi class. This class
        // exposes the constructors of the Delphi class.
        [CLSCompliant(false), ComVisible(false)]
        public class MetaEInvalidInput : ERuntimeError.aw
        {
            // At module initialization, create one 
            // of these support class objects. This support 
            // class object serves as the factory for all EInvalidInput instances. 
            public static EInvalidInput.MetaEInvalidInput Instance = new EInvalidInput.MetaEInvalidInput();
            static MetaEInvalidInput()
            {
                // Force the type constructor of the Delphi class to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(EInvalidInput).TypeHandle);
            }
            public MetaEInvalidInput()
            {
                FInstanceTypeHandle = typeof(EInvalidInput).TypeHandle;
                FClassParent = ERuntimeError.aw.di;
            }
            // These are the factory methods for each constructor - these make it possible to 
            // construct an instance of this Delphi class in just one line of code, from outside the class.
            public override object __n44d8890f883820620ec58307()
            {
                return new Borland.Delphi.EInvalidInput();
            }
            public override object __n44d8890f883820620ec58307
                (String message)
            {
                return new Borland.Delphi.EInvalidInput(message);
            }
            public override object __n44d8890f883820620ec58307
                (String message, Exception innerException)
            {
                return new Borland.Delphi.EInvalidInput(message, innerException);
            }
        }
    }

    [TUnitName("Borland.Delphi.System")]
    public class EClassDelegatorError : Exception
    {
        static EClassDelegatorError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Delphi.Units.System).TypeHandle);
        }

        public EClassDelegatorError()
        {
        }

        public EClassDelegatorError(String message) : base(message)
        {
        }

        public EClassDelegatorError(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        // Here is the support class for the Delphi class. This class
        // exposes the constructors of the Delphi class.
        [CLSCompliant(false), ComVisible(false)]
        public class MetaEClassDelegatorError : a
        {
            // At module initialization, create one 
            // of these support class objects. This support 
            // class object serves as the factory for all EClassDelegatorError instances. 
            public static EClassDelegatorError.MetaEClassDelegatorError Instance = new EClassDelegatorError.MetaEClassDelegatorError();

            /// <summary>
            /// Derives from a directly with no parent set, so its ClassParent is null and its
            /// factory methods start a new virtual chain.
            /// </summary>
            public MetaEClassDelegatorError()
            {
                FInstanceTypeHandle = typeof(EClassDelegatorError).TypeHandle;
            }
            static MetaEClassDelegatorError()
            {
                // Force the type constructor of the Delphi class to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(EClassDelegatorError).TypeHandle);
            }

            // These are the factory methods for each constructor - these make it possible to 
            // construct an instance of this Delphi class in just one line of code, from outside the class.
            public virtual object __n44d8890f883820620ec58307()
            {
                return new Borland.Delphi.EClassDelegatorError();
            }
            public virtual object __n44d8890f883820620ec58307
                (String message)
            {
                return new Borland.Delphi.EClassDelegatorError(message);
            }
            public virtual object __n44d8890f883820620ec58307
                (String message, Exception innerException)
            {
                return new Borland.Delphi.EClassDelegatorError(message, innerException);
            }
        }
    }

    #endregion Types

    #region Implementation Helpers

    internal class TextDeviceFactory : ITextDeviceFactory
    {
        // Delphi text file modes.
        private const UInt16 fmClosed = 0xD7B0;
        private const UInt16 fmInput = 0xD7B1;
        private const UInt16 fmOutput = 0xD7B2;
        private const UInt16 fmInOut = 0xD7B3;

        #region ITextDeviceFactory Members

        /// <summary>
        /// Acts only when the file's current mode lies between fmInput and fmInOut; for any other
        /// current mode, fmClosed included, it returns 0 and leaves t unchanged.
        /// </summary>
        public Int32 Open(Text t, UInt16 Mode)
        {
            // Nothing in this method changes result, so the mode below is set whenever the outer
            // branch runs.
            Int32 result = 0;

            // Is this a logical device we are taking care of?
            if ((t.Mode >= fmInput) && (t.Mode <= fmInOut))
            {
                // The third argument lets a byte-order mark override AnsiEncoding; without one,
                // the file is read as AnsiEncoding.
                if (Mode == fmInput)
                {
                    // Open the specified file read-only using the current
                    // default code page.
                    t.Reader = new StreamReader
                                (t.Filename,
                                 Borland.Delphi.Units.System.AnsiEncoding,
                                 true);
                    // and detect a possible Unicode byte-order mark
                    t.Writer = null;

                }
                else if ((Mode & fmOutput) == fmOutput)
                {
                    // Open/overwrite or append to the specified file write-only
                    t.Writer =
                      new StreamWriter(t.Filename, (Mode == fmInOut));
                    t.Reader = null;
                }
                // Note that Delphi I/O errors are deferred until after the
                // next IOResult() function call.
                if (result == 0)
                {
                    // Mark the file as open
                    t.Mode = Mode;
                }
            }
            return result;
        }

        public Int32 Close(Text t)
        {
            // Close the file based upon its current mode.
            if (t.Reader != null)
            {
                ((StreamReader)t.Reader).BaseStream.Close();
            }
            if (t.Writer != null)
            {
                // Closing BaseStream directly skips the StreamWriter's own buffer, so the flush
                // must come first or buffered text is lost.
                t.Writer.Flush();
                ((StreamWriter)t.Writer).BaseStream.Close();
            }
            // Cleared and set to fmClosed even when both were already null, so calling Close twice
            // is harmless.
            t.Reader = null;
            t.Writer = null;
            t.Mode = fmClosed;

            // Note that any I/O errors are deferred until after the
            // next IOResult() function call.
            return 0;
        }
        #endregion

        public TextDeviceFactory()
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(a))]
        public a ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class methods take the class reference as Self in place of an instance.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(TextDeviceFactory.MetaTextDeviceFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(
            TextDeviceFactory.MetaTextDeviceFactory Self, 
            [In] 
            String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(a))]
        public static a ClassParent(
            TextDeviceFactory.MetaTextDeviceFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(
            TextDeviceFactory.MetaTextDeviceFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(
            TextDeviceFactory.MetaTextDeviceFactory Self,
            a AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(
            TextDeviceFactory.MetaTextDeviceFactory Self,
            [In]
            String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(
            TextDeviceFactory.MetaTextDeviceFactory Self,
            MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TextDeviceFactory()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Delphi.Units.System).TypeHandle);
        }


        // Here is the support class for the Delphi class. This class
        // exposes the constructor of the Delphi class.
        [CLSCompliant(false), ComVisible(false)]
        protected internal class MetaTextDeviceFactory : a
        {
            // At module initialization, create one 
            // of these support class objects. This support 
            // class object serves as the factory for all TextDeviceFactory instances. 
            public static TextDeviceFactory.MetaTextDeviceFactory Instance = new TextDeviceFactory.MetaTextDeviceFactory();

            /// <summary>
            /// No parent is set, so ClassParent for TextDeviceFactory returns null.
            /// </summary>
            public MetaTextDeviceFactory()
            {
                FInstanceTypeHandle = typeof(TextDeviceFactory).TypeHandle;
            }
            static MetaTextDeviceFactory()
            {
                // Force the type constructor of the Delphi class to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                        typeof(TextDeviceFactory).TypeHandle);
            }

            // This is the factory method for the constructor - it makes it possible to 
            // construct an instance of this Delphi class in just one line of code, from outside the class.
            public virtual object __n44d8890f883820620ec58307()
            {
                return new Borland.Delphi.TextDeviceFactory();
            }
        }
    }



    // The methods of TObject for the classes that hand them on: they answer
    // from the class reference, or from the object's class, by reflection.
    public static class TObjectHelper
    {
        // Any method or field of a class, matched by name without regard
        // to case, as Delphi does.
        private const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic
            | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase;

        public static void Free(Object Obj)
        {
            // BeforeFree runs before Dispose, so a notified listener still sees a live object.
            // Either step is skipped when its interface is absent.
            if (Obj is IFreeNotify)
            {
                ((IFreeNotify)Obj).BeforeFree();
            }
            if (Obj is IDisposable)
            {
                ((IDisposable)Obj).Dispose();
            }
        }

        // The class reference of an object is the static instance of the
        // support class nested in its class.
        public static a ClassType(Object Obj)
        {
            // Only nested types declared on the object's own class are searched, the non-public
            // ones included. A class with no Meta class of its own gets null, not its ancestor's
            // class reference.
            foreach (Type meta in Obj.GetType().GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (meta.IsSubclassOf(typeof(a)))
                {
                    foreach (FieldInfo field in meta.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        // The field's type must be exactly the Meta class, so the static instance
                        // is chosen over other static fields of the Meta class.
                        if (field.FieldType == meta)
                        {
                            // Reading the field runs the Meta class's type constructor if it has
                            // not run yet.
                            return (a)field.GetValue(null);
                        }
                    }
                }
            }
            return null;
        }

        public static string ClassName(a Self)
        {
            // Type.Name has no namespace or outer class, so an EDiskFull instance gives
            // "EDiskFull".
            return ClassInfo(Self).Name;
        }

        public static bool ClassNameIs(a Self, [In] String Name)
        {
            // Case is ignored, as in Delphi: "ediskfull" matches EDiskFull.
            return String.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static a ClassParent(a Self)
        {
            // Null for class references that never set a parent, such as ERuntimeError.aw.di and
            // MetaEClassDelegatorError.Instance.
            return Self.FClassParent;
        }

        public static Type ClassInfo(a Self)
        {
            return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
        }

        public static bool InheritsFrom(a Self, a AClass)
        {
            // A class inherits from itself. EDiskFull against ERuntimeError is true; ERuntimeError
            // against EDiskFull is false.
            return ClassInfo(AClass).IsAssignableFrom(ClassInfo(Self));
        }

        public static MemberInfo MethodAddress(a Self, [In] String AName)
        {
            // Overloads share a name, so only the first match is returned. The result is null when
            // nothing matches.
            MemberInfo[] methods = ClassInfo(Self).GetMember(AName, MemberTypes.Method, AnyMember);
            return (methods.Length > 0) ? methods[0] : null;
        }

        public static string MethodName(a Self, MemberInfo ACode)
        {
            // Gives a name only for a method declared on the class or one of its ancestors. A null
            // or foreign member gives an empty string.
            if ((ACode != null) && ACode.DeclaringType.IsAssignableFrom(ClassInfo(Self)))
            {
                return ACode.Name;
            }
            return String.Empty;
        }

        public static object FieldAddress(Object Obj, [In] String AName)
        {
            // This returns the field's current value, not a location. A later write to the field
            // is not seen through the returned object.
            FieldInfo field = Obj.GetType().GetField(AName, AnyMember);
            return (field != null) ? field.GetValue(Obj) : null;
        }

        // A message that no handler takes goes to the object's DefaultHandler.
        public static void Dispatch(Object Obj, ref Object Message)
        {
            // Only a DefaultHandler that takes one by-ref Object is found. With no such method,
            // the message is dropped and left unchanged.
            MethodInfo handler = Obj.GetType().GetMethod("DefaultHandler", AnyMember, null,
                new Type[] { typeof(Object).MakeByRefType() }, null);
            if (handler != null)
            {
                Object[] args = new Object[] { Message };
                handler.Invoke(Obj, args);
                // Invoke writes a by-ref result back into the args array, so it has to be copied
                // out to reach the caller.
                Message = args[0];
            }
        }
    }

    #endregion Implementation Helpers
}
