/*
 * Declares shared runtime support types: two boolean-like enums stored in sbyte and short,
 * interfaces for free notification, method lookup by name and text devices, metadata attributes,
 * the Text file record, package flags in ordinal and set form, a line-break style and several
 * callback delegates. The attributes link types to one another. TSetElementType ties the
 * TPackageFlags set to its TPackageFlag element, and TInt32Subrange gives the range and type of
 * ByteBool and WordBool. An ITextDeviceFactory gets a Text and a mode in Open, and both Open and
 * Close return an int.
 */
namespace Borland.Delphi {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Auto layout lets the runtime reorder these fields, so this struct cannot be marshaled to
    /// unmanaged code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ValState {
        public int I;
        public int Len;
        public int K;
        public double LDouble;
        public string S;
        public int Digit;
        public double LResult;
    }

    [TInt32Subrange(int.MinValue, int.MaxValue, typeof(ByteBool)), TSubrange]
    public enum ByteBool : sbyte {
        MinValue = 0,
        MaxValue = -1,
    }

    public interface IFreeNotify {
        void BeforeFree();
    }

    public interface IProxySystemSupport {
        bool GetMethodAddress([TAliasType(typeof(a))] a AClass, [In] string AName, out MemberInfo ACode);
    }

    public interface ITextDeviceFactory {
        int Open(Text t, ushort Mode);
        int Close(Text t);
    }

    // The attributes that the Delphi compiler puts on what it emits.
    public sealed class TUnitNameAttribute : Attribute {
        public readonly string UnitName;

        public TUnitNameAttribute(string UnitName) {
            this.UnitName = UnitName;
        }
    }

    public sealed class TMethodAttribute : Attribute {
        public readonly int Kind;

        public TMethodAttribute(int Kind) {
            this.Kind = Kind;
        }
    }

    public sealed class TAliasTypeAttribute : Attribute {
        public readonly Type AliasType;

        public TAliasTypeAttribute(Type AliasType) {
            this.AliasType = AliasType;
        }
    }

    public sealed class TInt32SubrangeAttribute : Attribute {
        public readonly int MinValue;
        public readonly int MaxValue;
        public readonly Type SubrangeType;

        public TInt32SubrangeAttribute(int MinValue, int MaxValue, Type SubrangeType) {
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
            this.SubrangeType = SubrangeType;
        }
    }

    public sealed class TSubrangeAttribute : Attribute {
    }

    public sealed class TSetElementTypeAttribute : Attribute {
        public readonly Type ElementType;

        public TSetElementTypeAttribute(Type ElementType) {
            this.ElementType = ElementType;
        }
    }

    // A Delphi text file: its name, its mode (fmClosed, fmInput, fmOutput,
    // fmInOut) and the reader or writer that its device opened.
    public class Text {
        public string Filename;
        public ushort Mode;
        public TextReader Reader;
        public TextWriter Writer;
    }

    public enum TPackageFlag : byte {
        /// <summary>
        /// These are ordinal positions 0 to 3. Each TPackageFlags member below equals 1 shifted
        /// left by the matching ordinal here, so pf_RunOnly at position 2 becomes 4.
        /// </summary>
        pf_NeverBuild = 0,
        pf_DesignOnly = 1,
        pf_RunOnly = 2,
        pfDuplicateEnable = 3,
    }

    [TSetElementType(typeof(TPackageFlag)), Flags, Serializable]
    public enum TPackageFlags : byte {
        pf_NeverBuild = 1,
        pf_DesignOnly = 2,
        pf_RunOnly = 4,
        pfDuplicateEnable = 8,
    }

    public enum TTextLineBreakStyle : byte {
        tlbsLF = 0,
        tlbsCRLF = 1,
    }

    public delegate void TVCLFreeNotify(object AInstance);
    public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
    public delegate void TVCLInitLocaleOverride();

    [TInt32Subrange(int.MinValue, int.MaxValue, typeof(WordBool)), TSubrange]
    public enum WordBool : short {
        MinValue = 0,
        MaxValue = -1,
    }

    public delegate void _FinalizeHandler();
}
