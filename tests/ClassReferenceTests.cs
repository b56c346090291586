/*
 * Checks the Delphi-style class references. Meta singletons build exceptions and instances and
 * report class name, type info, parent and inheritance. Methods and fields are found by name in
 * any case. TObjectHelper's Free and Dispatch call back into an object that implements IFreeNotify
 * and IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Borland.Delphi;
using SimpleUserControl;
using Xunit;

namespace UserControl.Tests
{
    public class ClassReferenceTests
    {
        [Fact]
        public void RuntimeErrorsAreMadeThroughTheirMetaFactories()
        {
            Exception inner = new Exception("inner");
            // The two-argument creation call carries both the message and the inner exception into
            // the new EDiskFull.
            object diskFull = EDiskFull.MetaEDiskFull.Instance.__n44d8890f883820620ec58307("disk full", inner);
            ERuntimeError error = Assert.IsType<EDiskFull>(diskFull);
            Assert.Equal("disk full", error.Message);
            Assert.Same(inner, error.InnerException);

            // The meta singleton is held through ERuntimeError.aw, and the one-argument call made
            // through that type still yields an EInvalidInput.
            ERuntimeError.aw invalidInput = EInvalidInput.MetaEInvalidInput.Instance;
            Assert.IsType<EInvalidInput>(invalidInput.__n44d8890f883820620ec58307("bad"));
            Assert.IsType<ERuntimeError>(ERuntimeError.aw.di.__n44d8890f883820620ec58307());

            object delegatorError = EClassDelegatorError.MetaEClassDelegatorError.Instance.__n44d8890f883820620ec58307("no delegate");
            Assert.Equal("no delegate", Assert.IsType<EClassDelegatorError>(delegatorError).Message);
        }

        [Fact]
        public void ClassReferencesAnswerForTheirClass()
        {
            TextDeviceFactory.MetaTextDeviceFactory meta = TextDeviceFactory.MetaTextDeviceFactory.Instance;
            Assert.Equal("TextDeviceFactory", TextDeviceFactory.ClassName(meta));
            // ClassNameIs ignores case, so the lowercase name matches, while a different name
            // fails even though it is a prefix.
            Assert.True(TextDeviceFactory.ClassNameIs(meta, "textdevicefactory"));
            Assert.False(TextDeviceFactory.ClassNameIs(meta, "TextDevice"));
            Assert.Equal(typeof(TextDeviceFactory), TextDeviceFactory.ClassInfo(meta));
            // ClassType on an instance hands back the same meta singleton, so class references can
            // be compared by identity.
            Assert.Same(meta, new TextDeviceFactory().ClassType());

            Assert.Same(ERuntimeError.aw.di, TObjectHelper.ClassParent(EDiskFull.MetaEDiskFull.Instance));
            Assert.True(TObjectHelper.InheritsFrom(EDiskFull.MetaEDiskFull.Instance, ERuntimeError.aw.di));
            // Inheritance holds from EDiskFull up to the reference returned as its parent, but not
            // the other way.
            Assert.False(TObjectHelper.InheritsFrom(ERuntimeError.aw.di, EDiskFull.MetaEDiskFull.Instance));
        }

        [Fact]
        public void MethodsAndFieldsAreFoundByNameInAnyCase()
        {
            TextDeviceFactory.MetaTextDeviceFactory meta = TextDeviceFactory.MetaTextDeviceFactory.Instance;
            // Lookup ignores case: "open" finds the method, and MethodName gives it back as
            // declared, "Open".
            MemberInfo open = TextDeviceFactory.MethodAddress(meta, "open");
            Assert.Equal("Open", TextDeviceFactory.MethodName(meta, open));
            Assert.Null(TextDeviceFactory.MethodAddress(meta, "NoSuchMethod"));
            // A method of an unrelated type gives an empty string rather than null.
            Assert.Equal(String.Empty, TextDeviceFactory.MethodName(meta, typeof(String).GetMethod("Trim", Type.EmptyTypes)));

            TWebUserControl1 control = new TWebUserControl1();
            control.Text = "shown";
            // The lookup returns the field's current value, found by the upper-case name, after
            // setting Text stored it.
            Assert.Equal("shown", TObjectHelper.FieldAddress(control, "FTEXT"));
            Assert.Null(TObjectHelper.FieldAddress(control, "NoSuchField"));
        }

        private class Notified : IFreeNotify, IDisposable
        {
            public readonly List<string> Calls = new List<string>();
            public void BeforeFree() { Calls.Add("BeforeFree"); }
            public void Dispose() { Calls.Add("Dispose"); }
            public void DefaultHandler(ref Object Message) { Message = "handled " + Message; }
        }

        [Fact]
        public void FreeNotifiesThenDisposes()
        {
            Notified obj = new Notified();
            TObjectHelper.Free(obj);
            // Free notifies before disposing, and the order in the list is what this test checks.
            Assert.Equal(new[] { "BeforeFree", "Dispose" }, obj.Calls);
        }

        [Fact]
        public void DispatchHandsAMessageToTheDefaultHandler()
        {
            Object message = "message";
            TObjectHelper.Dispatch(new Notified(), ref message);
            Assert.Equal("handled message", message);

            // Dispatching through TextDeviceFactory leaves the string as it was.
            new TextDeviceFactory().Dispatch(ref message);
            Assert.Equal("handled message", message);
        }
    }
}
