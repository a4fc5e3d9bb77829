/*
 * Exposes a Java zip helper to managed code by forwarding every call across JNI to a Java object
 * held in Handle. The Java class and each method ID are looked up once and cached in static
 * fields. Public members turn managed arguments into JNI local references, call the Java method
 * and free those references afterwards. The static n_ functions and cb_ delegates run the other
 * way: when Java code calls a method that a managed subclass overrides, they turn the JNI
 * arguments back into managed values. EntryData wraps a Java inner class whose constructors also
 * take the owning ZipUtil.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;
using Java.IO;
using Java.Util.Zip;

namespace Com.Zebra.Sdk.Util.Internal
{
    /// <summary>
    /// The Register attribute ties this managed type to the Java class path. With DoNotGenerateAcw
    /// set, no Java wrapper is produced for the class itself, because the Java class already
    /// exists.
    /// </summary>
    [Register("com/zebra/sdk/util/internal/ZipUtil", DoNotGenerateAcw = true)]
    public class ZipUtil : Java.Lang.Object
    {
        /// <summary>
        /// Holds the JNI class reference filled in by FindClass through the ref argument. It stays
        /// IntPtr.Zero until class_ref is first read.
        /// </summary>
        internal static IntPtr java_class_handle;

        /// <summary>
        /// On the first read, FindClass looks up the Java class and stores it in java_class_handle.
        /// Later reads return the stored handle, so every static method-ID lookup below shares one
        /// class reference.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass("com/zebra/sdk/util/internal/ZipUtil", ref java_class_handle); }
        }

        /// <summary>
        /// Names the Java class whose own implementation runs when the managed object is a
        /// subclass. The member wrappers pass it to the CallNonvirtual calls.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Each wrapper compares GetType() against this type. An exact match means the object is a
        /// plain ZipUtil and a normal virtual Java call is used. Any other result means a managed
        /// subclass, which takes the nonvirtual path.
        /// </summary>
        protected override System.Type ThresholdType
        {
            get { return typeof(ZipUtil); }
        }

        /// <summary>
        /// Used when an existing Java object must be wrapped instead of a new one created. The
        /// transfer argument tells the base class whether it now owns the incoming reference or
        /// must make its own.
        /// </summary>
        protected ZipUtil(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Caches the Java constructor ID for the single-string constructor. It is looked up on
        /// first use in the exact-type path only.
        /// </summary>
        static IntPtr id_ctor_Ljava_lang_String_;

        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public ZipUtil(string p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle already exists, the Java object was created first and this managed peer
            // is only being attached to it, so no second Java instance is built.
            if (Handle != IntPtr.Zero)
                return;

            // NewString copies the managed string into a Java string local reference. That
            // reference must be deleted on both return paths below once the constructor call has
            // finished.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // For a managed subclass, the instance is created through the subclass's own Java
            // type, found from GetType(). This lets Java-side overrides route back into the
            // subclass. The signature string is passed because the cached ID belongs to the base
            // class only.
            if (GetType() != typeof(ZipUtil))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(Ljava/lang/String;)V", __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(Ljava/lang/String;)V", __args);
                JNIEnv.DeleteLocalRef(native_p0);
                return;
            }

            // The exact-type path looks up the constructor ID once and then reuses it.
            // StartCreateInstance allocates the Java object and FinishCreateInstance runs the
            // constructor on it.
            if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Ljava/lang/String;)V");
            // TransferLocalRef hands the new local reference to the managed peer. SetHandle then
            // turns it into the peer's lasting handle, so the raw local reference is not deleted
            // here.
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            // Only the string argument is released here. The object's own handle is owned by the
            // peer from now on.
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Lazily built delegate that Java invokes for getEntryNames when a managed subclass
        /// overrides EntryNames. The Register attribute on the getter names GetGetEntryNamesHandler
        /// as its source.
        /// </summary>
        static Delegate cb_getEntryNames;

        /// <summary>
        /// Creates the wrapper delegate once and returns the same instance on every later call.
        /// JNINativeWrapper.CreateDelegate wraps n_GetEntryNames so that a managed exception does
        /// not pass straight into Java.
        /// </summary>
        static Delegate GetGetEntryNamesHandler()
        {
            if (cb_getEntryNames == null)
                cb_getEntryNames = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetEntryNames);
            return cb_getEntryNames;
        }

        /// <summary>
        /// Runs when Java calls getEntryNames on a managed subclass. It finds the managed peer for
        /// the Java this without taking ownership of the reference, then reads the virtual
        /// property.
        /// </summary>
        static IntPtr n_GetEntryNames(IntPtr jnienv, IntPtr native__this)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed list is converted into a Java List local reference and returned to the
            // Java caller, who takes ownership of it.
            return JavaList<string>.ToLocalJniHandle(__this.EntryNames);
        }

        /// <summary>
        /// Cached method ID for getEntryNames. It is resolved against class_ref and used only on
        /// the exact-type path.
        /// </summary>
        static IntPtr id_getEntryNames;

        /// <summary>
        /// Returns the entry names of the zip as a list backed by the Java List returned by
        /// getEntryNames. FromJniHandle with TransferLocalRef takes over the returned local
        /// reference.
        /// </summary>
        public virtual IList<string> EntryNames
        {
            [Register("getEntryNames", "()Ljava/util/List;", "GetGetEntryNamesHandler")]
            get
            {
                if (id_getEntryNames == IntPtr.Zero)
                    id_getEntryNames = JNIEnv.GetMethodID(class_ref, "getEntryNames", "()Ljava/util/List;");

                // Consider a managed subclass that overrides EntryNames and calls base.EntryNames.
                // A virtual call there would reach the Java override, return through
                // n_GetEntryNames into the subclass, and recurse without end. The nonvirtual call
                // on ThresholdClass runs the Java base implementation instead. Its method ID is
                // looked up again on every such call.
                if (GetType() == ThresholdType)
                    return JavaList<string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getEntryNames), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaList<string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getEntryNames", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Delegate for the byte-array addEntry overload. It is handed to Java so that a Java call
        /// reaches a managed override.
        /// </summary>
        static Delegate cb_addEntry_Ljava_lang_String_arrayB;

        static Delegate GetAddEntry_Ljava_lang_String_arrayBHandler()
        {
            if (cb_addEntry_Ljava_lang_String_arrayB == null)
                cb_addEntry_Ljava_lang_String_arrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_AddEntry_Ljava_lang_String_arrayB);
            return cb_addEntry_Ljava_lang_String_arrayB;
        }

        /// <summary>
        /// Marshals a Java string and byte array into managed values and calls the virtual
        /// AddEntry. GetArray copies the Java array into a new managed byte[].
        /// </summary>
        static void n_AddEntry_Ljava_lang_String_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            byte[] p1 = (byte[])JNIEnv.GetArray(native_p1, JniHandleOwnership.DoNotTransfer, typeof(byte));
            __this.AddEntry(p0, p1);
            // Any changes the managed override made to the copied bytes are written back into the
            // Java array, so the Java caller sees the same contents it would after a Java
            // implementation.
            if (p1 != null)
                JNIEnv.CopyArray(p1, native_p1);
        }

        static IntPtr id_addEntry_Ljava_lang_String_arrayB;

        /// <summary>
        /// Adds an entry named by p0 whose contents are the bytes in p1, by forwarding to the Java
        /// addEntry(String, byte[]). The bytes are copied into a new Java array for the call.
        /// </summary>
        [Register("addEntry", "(Ljava/lang/String;[B)V", "GetAddEntry_Ljava_lang_String_arrayBHandler")]
        public virtual void AddEntry(string p0, byte[] p1)
        {
            if (id_addEntry_Ljava_lang_String_arrayB == IntPtr.Zero)
                id_addEntry_Ljava_lang_String_arrayB = JNIEnv.GetMethodID(class_ref, "addEntry", "(Ljava/lang/String;[B)V");
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // NewArray copies the managed bytes into a fresh Java byte array, so the Java method
            // works on a copy rather than on p1 itself.
            IntPtr native_p1 = JNIEnv.NewArray(p1);

            JValue[] __args = new JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(native_p1);
            // The same rule as in EntryNames applies: exact ZipUtil instances call addEntry
            // virtually, and managed subclasses call the Java implementation nonvirtually to avoid
            // recursing into their own override.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_addEntry_Ljava_lang_String_arrayB, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addEntry", "(Ljava/lang/String;[B)V"), __args);

            JNIEnv.DeleteLocalRef(native_p0);
            // When p1 is given, any changes Java made to the array copy are copied back into p1
            // before the local reference is freed. GC.KeepAlive holds p1 reachable until after the
            // copy has finished.
            if (p1 != null)
            {
                JNIEnv.CopyArray(native_p1, p1);
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Delegate for the File overload of addEntry, created on first request and reused
        /// afterwards.
        /// </summary>
        static Delegate cb_addEntry_Ljava_lang_String_Ljava_io_File_;

        static Delegate GetAddEntry_Ljava_lang_String_Ljava_io_File_Handler()
        {
            if (cb_addEntry_Ljava_lang_String_Ljava_io_File_ == null)
                cb_addEntry_Ljava_lang_String_Ljava_io_File_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_AddEntry_Ljava_lang_String_Ljava_io_File_);
            return cb_addEntry_Ljava_lang_String_Ljava_io_File_;
        }

        /// <summary>
        /// Runs for a Java call into a managed override. The Java File argument is wrapped in its
        /// managed peer without taking ownership, and the string is copied out.
        /// </summary>
        static void n_AddEntry_Ljava_lang_String_Ljava_io_File_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // GetObject returns the managed peer of the Java File reference. DoNotTransfer leaves
            // the caller's reference untouched.
            Java.IO.File p1 = Java.Lang.Object.GetObject<Java.IO.File>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.AddEntry(p0, p1);
        }

        static IntPtr id_addEntry_Ljava_lang_String_Ljava_io_File_;

        /// <summary>
        /// Adds an entry named by p0 using the Java File p1 as its source, by forwarding to
        /// addEntry(String, File). The File is passed by its existing handle rather than copied.
        /// </summary>
        [Register("addEntry", "(Ljava/lang/String;Ljava/io/File;)V", "GetAddEntry_Ljava_lang_String_Ljava_io_File_Handler")]
        public virtual void AddEntry(string p0, Java.IO.File p1)
        {
            if (id_addEntry_Ljava_lang_String_Ljava_io_File_ == IntPtr.Zero)
                id_addEntry_Ljava_lang_String_Ljava_io_File_ = JNIEnv.GetMethodID(class_ref, "addEntry", "(Ljava/lang/String;Ljava/io/File;)V");
            IntPtr native_p0 = JNIEnv.NewString(p0);

            JValue[] __args = new JValue[2];
            __args[0] = new JValue(native_p0);
            // JValue reads the handle of the File peer directly, so no extra local reference is
            // created that would need freeing.
            __args[1] = new JValue(p1);
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_addEntry_Ljava_lang_String_Ljava_io_File_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addEntry", "(Ljava/lang/String;Ljava/io/File;)V"), __args);

            JNIEnv.DeleteLocalRef(native_p0);
            // Keeps the File peer reachable until the Java call has returned, so its handle stays
            // valid for the whole call.
            GC.KeepAlive(p1);
        }

        static Delegate cb_closeStreams;

        static Delegate GetCloseStreamsHandler()
        {
            if (cb_closeStreams == null)
                cb_closeStreams = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_CloseStreams);
            return cb_closeStreams;
        }

        static void n_CloseStreams(IntPtr jnienv, IntPtr native__this)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.CloseStreams();
        }

        static IntPtr id_closeStreams;

        /// <summary>
        /// Forwards to the Java closeStreams with no arguments. Because nothing is marshalled,
        /// there are no local references to free afterwards.
        /// </summary>
        [Register("closeStreams", "()V", "GetCloseStreamsHandler")]
        public virtual void CloseStreams()
        {
            if (id_closeStreams == IntPtr.Zero)
                id_closeStreams = JNIEnv.GetMethodID(class_ref, "closeStreams", "()V");

            // The type check picks a virtual or a nonvirtual call, as in the other wrappers.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_closeStreams);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "closeStreams", "()V"));
        }

        static Delegate cb_containsEntry_Ljava_lang_String_;

        static Delegate GetContainsEntry_Ljava_lang_String_Handler()
        {
            if (cb_containsEntry_Ljava_lang_String_ == null)
                cb_containsEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_ContainsEntry_Ljava_lang_String_);
            return cb_containsEntry_Ljava_lang_String_;
        }

        static bool n_ContainsEntry_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.ContainsEntry(p0);
        }

        static IntPtr id_containsEntry_Ljava_lang_String_;

        /// <summary>
        /// Returns the boolean result of the Java containsEntry for the entry name p0. The name is
        /// passed as a temporary Java string that is freed before returning.
        /// </summary>
        [Register("containsEntry", "(Ljava/lang/String;)Z", "GetContainsEntry_Ljava_lang_String_Handler")]
        public virtual bool ContainsEntry(string p0)
        {
            if (id_containsEntry_Ljava_lang_String_ == IntPtr.Zero)
                id_containsEntry_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "containsEntry", "(Ljava/lang/String;)Z");
            IntPtr native_p0 = JNIEnv.NewString(p0);

            bool __ret;
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // Example: for a subclass whose ContainsEntry override calls base.ContainsEntry,
            // GetType() differs from ZipUtil. The nonvirtual branch then runs the Java
            // containsEntry, not the override again.
            if (GetType() == ThresholdType)
                __ret = JNIEnv.CallBooleanMethod(Handle, id_containsEntry_Ljava_lang_String_, __args);
            else
                __ret = JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "containsEntry", "(Ljava/lang/String;)Z"), __args);

            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }

        static Delegate cb_extractEntry_Ljava_lang_String_;

        static Delegate GetExtractEntry_Ljava_lang_String_Handler()
        {
            if (cb_extractEntry_Ljava_lang_String_ == null)
                cb_extractEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_ExtractEntry_Ljava_lang_String_);
            return cb_extractEntry_Ljava_lang_String_;
        }

        static IntPtr n_ExtractEntry_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(__this.ExtractEntry(p0));
        }

        static IntPtr id_extractEntry_Ljava_lang_String_;

        /// <summary>
        /// Returns the bytes of entry p0 from the Java extractEntry(String). GetArray copies the
        /// returned Java array into a new managed byte[], and TransferLocalRef frees the Java array
        /// reference.
        /// </summary>
        [Register("extractEntry", "(Ljava/lang/String;)[B", "GetExtractEntry_Ljava_lang_String_Handler")]
        public virtual byte[] ExtractEntry(string p0)
        {
            if (id_extractEntry_Ljava_lang_String_ == IntPtr.Zero)
                id_extractEntry_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "extractEntry", "(Ljava/lang/String;)[B");
            IntPtr native_p0 = JNIEnv.NewString(p0);

            byte[] __ret;
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // The result is copied out before native_p0 is deleted. The returned array therefore
            // does not depend on any JNI reference that remains after this call.
            if (GetType() == ThresholdType)
                __ret = (byte[])JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_extractEntry_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef, typeof(byte));
            else
                __ret = (byte[])JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "extractEntry", "(Ljava/lang/String;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof(byte));

            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }

        static Delegate cb_extractEntry_Ljava_lang_String_Ljava_lang_String_;

        static Delegate GetExtractEntry_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_extractEntry_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_extractEntry_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_ExtractEntry_Ljava_lang_String_Ljava_lang_String_);
            return cb_extractEntry_Ljava_lang_String_Ljava_lang_String_;
        }

        static void n_ExtractEntry_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.ExtractEntry(p0, p1);
        }

        static IntPtr id_extractEntry_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Two-string extractEntry overload that returns nothing. Both strings are converted into
        /// Java local references and both are freed after the call.
        /// </summary>
        [Register("extractEntry", "(Ljava/lang/String;Ljava/lang/String;)V", "GetExtractEntry_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual void ExtractEntry(string p0, string p1)
        {
            if (id_extractEntry_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_extractEntry_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "extractEntry", "(Ljava/lang/String;Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);

            JValue[] __args = new JValue[2];
            __args[0] = new JValue(native_p0);
            __args[1] = new JValue(native_p1);
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_extractEntry_Ljava_lang_String_Ljava_lang_String_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "extractEntry", "(Ljava/lang/String;Ljava/lang/String;)V"), __args);

            JNIEnv.DeleteLocalRef(native_p0);
            JNIEnv.DeleteLocalRef(native_p1);
        }

        static Delegate cb_getEntryContents_Ljava_lang_String_;

        static Delegate GetGetEntryContents_Ljava_lang_String_Handler()
        {
            if (cb_getEntryContents_Ljava_lang_String_ == null)
                cb_getEntryContents_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetEntryContents_Ljava_lang_String_);
            return cb_getEntryContents_Ljava_lang_String_;
        }

        static IntPtr n_GetEntryContents_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.GetEntryContents(p0));
        }

        static IntPtr id_getEntryContents_Ljava_lang_String_;

        /// <summary>
        /// Returns the Java getEntryContents result for entry p0, converted to a managed string.
        /// TransferLocalRef releases the returned Java string once its contents have been copied.
        /// </summary>
        [Register("getEntryContents", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetEntryContents_Ljava_lang_String_Handler")]
        public virtual string GetEntryContents(string p0)
        {
            if (id_getEntryContents_Ljava_lang_String_ == IntPtr.Zero)
                id_getEntryContents_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "getEntryContents", "(Ljava/lang/String;)Ljava/lang/String;");
            IntPtr native_p0 = JNIEnv.NewString(p0);

            string __ret;
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // The exact-type and subclass branches differ only in how the Java method is invoked.
            // The string conversion is the same in both.
            if (GetType() == ThresholdType)
                __ret = JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getEntryContents_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getEntryContents", "(Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);

            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }

        static Delegate cb_getInputStreamToEntry_Ljava_lang_String_;

        static Delegate GetGetInputStreamToEntry_Ljava_lang_String_Handler()
        {
            if (cb_getInputStreamToEntry_Ljava_lang_String_ == null)
                cb_getInputStreamToEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_GetInputStreamToEntry_Ljava_lang_String_);
            return cb_getInputStreamToEntry_Ljava_lang_String_;
        }

        static IntPtr n_GetInputStreamToEntry_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return InputStreamAdapter.ToLocalJniHandle(__this.GetInputStreamToEntry(p0));
        }

        static IntPtr id_getInputStreamToEntry_Ljava_lang_String_;

        /// <summary>
        /// Returns the Java InputStream from getInputStreamToEntry as a System.IO.Stream.
        /// InputStreamInvoker wraps the Java stream, so reads on the returned Stream go to Java.
        /// The n_ path goes the other way and wraps a managed Stream for Java through
        /// InputStreamAdapter.
        /// </summary>
        [Register("getInputStreamToEntry", "(Ljava/lang/String;)Ljava/io/InputStream;", "GetGetInputStreamToEntry_Ljava_lang_String_Handler")]
        public virtual System.IO.Stream GetInputStreamToEntry(string p0)
        {
            if (id_getInputStreamToEntry_Ljava_lang_String_ == IntPtr.Zero)
                id_getInputStreamToEntry_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "getInputStreamToEntry", "(Ljava/lang/String;)Ljava/io/InputStream;");
            IntPtr native_p0 = JNIEnv.NewString(p0);

            System.IO.Stream __ret;
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // TransferLocalRef gives the stream wrapper ownership of the returned reference, so it
            // must not be deleted here.
            if (GetType() == ThresholdType)
                __ret = InputStreamInvoker.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getInputStreamToEntry_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            else
                __ret = InputStreamInvoker.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getInputStreamToEntry", "(Ljava/lang/String;)Ljava/io/InputStream;"), __args), JniHandleOwnership.TransferLocalRef);

            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }

        static Delegate cb_removeEntry_Ljava_lang_String_;

        static Delegate GetRemoveEntry_Ljava_lang_String_Handler()
        {
            if (cb_removeEntry_Ljava_lang_String_ == null)
                cb_removeEntry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_RemoveEntry_Ljava_lang_String_);
            return cb_removeEntry_Ljava_lang_String_;
        }

        static void n_RemoveEntry_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ZipUtil __this = Java.Lang.Object.GetObject<ZipUtil>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveEntry(p0);
        }

        static IntPtr id_removeEntry_Ljava_lang_String_;

        /// <summary>
        /// Forwards the entry name to the Java removeEntry. The temporary Java string is deleted
        /// after whichever call branch ran.
        /// </summary>
        [Register("removeEntry", "(Ljava/lang/String;)V", "GetRemoveEntry_Ljava_lang_String_Handler")]
        public virtual void RemoveEntry(string p0)
        {
            if (id_removeEntry_Ljava_lang_String_ == IntPtr.Zero)
                id_removeEntry_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "removeEntry", "(Ljava/lang/String;)V");
            IntPtr native_p0 = JNIEnv.NewString(p0);

            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_removeEntry_Ljava_lang_String_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "removeEntry", "(Ljava/lang/String;)V"), __args);

            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Wraps the Java inner class EntryData. Each Java constructor takes the enclosing ZipUtil
        /// as its first argument, which is why every managed constructor takes __self first.
        /// </summary>
        [Register("com/zebra/sdk/util/internal/ZipUtil$EntryData", DoNotGenerateAcw = true)]
        public class EntryData : Java.Lang.Object
        {
            internal static IntPtr java_class_handle;

            internal static IntPtr class_ref
            {
                get { return JNIEnv.FindClass("com/zebra/sdk/util/internal/ZipUtil$EntryData", ref java_class_handle); }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override System.Type ThresholdType
            {
                get { return typeof(ZipUtil.EntryData); }
            }

            protected EntryData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Cached constructor ID for the (outer ZipUtil, String) constructor, resolved on first
            /// use in the exact-type path.
            /// </summary>
            static IntPtr id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_;

            /// <summary>
            /// Creates a Java EntryData bound to the Java object behind __self, named by p1. The
            /// outer instance goes in as the first JNI argument.
            /// </summary>
            [Register(".ctor", "(Lcom/zebra/sdk/util/internal/ZipUtil;Ljava/lang/String;)V", "")]
            public EntryData(ZipUtil __self, string p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                IntPtr native_p1 = JNIEnv.NewString(p1);
                JValue[] __args = new JValue[2];
                // JValue takes the handle of __self directly. GC.KeepAlive at the end of the
                // exact-type path keeps that handle valid until the constructor has run.
                __args[0] = new JValue(__self);
                __args[1] = new JValue(native_p1);
                if (GetType() != typeof(ZipUtil.EntryData))
                {
                    // For a managed subclass, the type of the outer-instance parameter is taken
                    // from the JNI name of the runtime type's declaring type rather than fixed to
                    // ZipUtil. The signature is rebuilt from that name on each construction.
                    string __signature = "(L" + JNIEnv.GetJniName(GetType().DeclaringType) + ";Ljava/lang/String;)V";
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), __signature, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, __signature, __args);
                    JNIEnv.DeleteLocalRef(native_p1);
                    return;
                }

                if (id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/zebra/sdk/util/internal/ZipUtil;Ljava/lang/String;)V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_, __args);
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(__self);
            }

            static IntPtr id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_arrayB;

            /// <summary>
            /// Creates a Java EntryData from __self, name p1 and the bytes p2. NewArray copies p2
            /// into a Java array first, which both construction paths then handle in the same way.
            /// </summary>
            [Register(".ctor", "(Lcom/zebra/sdk/util/internal/ZipUtil;Ljava/lang/String;[B)V", "")]
            public EntryData(ZipUtil __self, string p1, byte[] p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                IntPtr native_p1 = JNIEnv.NewString(p1);
                // The Java array is a copy of p2. After construction it is copied back so that p2
                // reflects any changes the Java constructor made.
                IntPtr native_p2 = JNIEnv.NewArray(p2);
                JValue[] __args = new JValue[3];
                __args[0] = new JValue(__self);
                __args[1] = new JValue(native_p1);
                __args[2] = new JValue(native_p2);
                if (GetType() != typeof(ZipUtil.EntryData))
                {
                    string __signature = "(L" + JNIEnv.GetJniName(GetType().DeclaringType) + ";Ljava/lang/String;[B)V";
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), __signature, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, __signature, __args);
                    JNIEnv.DeleteLocalRef(native_p1);
                    // In the subclass path, p2 is refreshed from the Java array and that array is
                    // freed before returning. Both steps are skipped when p2 is null.
                    if (p2 != null)
                    {
                        JNIEnv.CopyArray(native_p2, p2);
                        JNIEnv.DeleteLocalRef(native_p2);
                    }
                    return;
                }

                if (id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_arrayB == IntPtr.Zero)
                    id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_arrayB = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/zebra/sdk/util/internal/ZipUtil;Ljava/lang/String;[B)V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_arrayB, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_arrayB, __args);
                JNIEnv.DeleteLocalRef(native_p1);
                // Same copy-back and release as the subclass path. The local reference is deleted
                // only after CopyArray has read it.
                if (p2 != null)
                {
                    JNIEnv.CopyArray(native_p2, p2);
                    JNIEnv.DeleteLocalRef(native_p2);
                }
                // __self and p2 are kept reachable through the end of construction, so their
                // handles and memory stay valid during the JNI calls above.
                GC.KeepAlive(__self);
                GC.KeepAlive(p2);
            }

            static IntPtr id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_Ljava_io_File_;

            /// <summary>
            /// Creates a Java EntryData from __self, name p1 and the Java File p2. The File is
            /// passed by its handle, so only the name string needs a local reference.
            /// </summary>
            [Register(".ctor", "(Lcom/zebra/sdk/util/internal/ZipUtil;Ljava/lang/String;Ljava/io/File;)V", "")]
            public EntryData(ZipUtil __self, string p1, Java.IO.File p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                IntPtr native_p1 = JNIEnv.NewString(p1);
                JValue[] __args = new JValue[3];
                __args[0] = new JValue(__self);
                __args[1] = new JValue(native_p1);
                // Only native_p1 needs deleting on either path. The File's handle belongs to its
                // peer, which GC.KeepAlive keeps reachable in the exact-type path.
                __args[2] = new JValue(p2);
                if (GetType() != typeof(ZipUtil.EntryData))
                {
                    string __signature = "(L" + JNIEnv.GetJniName(GetType().DeclaringType) + ";Ljava/lang/String;Ljava/io/File;)V";
                    SetHandle(JNIEnv.StartCreateInstance(GetType(), __signature, __args), JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance(Handle, __signature, __args);
                    JNIEnv.DeleteLocalRef(native_p1);
                    return;
                }

                if (id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_Ljava_io_File_ == IntPtr.Zero)
                    id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_Ljava_io_File_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Lcom/zebra/sdk/util/internal/ZipUtil;Ljava/lang/String;Ljava/io/File;)V");
                SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Lcom_zebra_sdk_util_internal_ZipUtil_Ljava_lang_String_Ljava_io_File_, __args);
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(__self);
                GC.KeepAlive(p2);
            }
        }
    }
}
