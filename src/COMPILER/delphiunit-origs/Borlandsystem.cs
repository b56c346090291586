namespace Borland.Delphi {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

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

    [TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool)), TSubrange]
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

    public enum TPackageFlag : byte {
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

    [TInt32Subrange(-2147483648, 2147483647, typeof(WordBool)), TSubrange]
    public enum WordBool : short {
        MinValue = 0,
        MaxValue = -1,
    }

    public delegate void _FinalizeHandler();
}
