/*
 * Exposes a Java enum class to C# through JNI, so each member reaches into Java rather than
 * holding managed data. Each static property reads or writes one static field of the Java class,
 * and the three static methods call static Java methods by name. Every member first resolves the
 * Java class through class_ref. It then looks up a JNI field or method ID on first use and keeps
 * it in a static IntPtr, so later calls skip the lookup. Java references created for arguments are
 * deleted after each call, while returned references are handed to the wrapper with
 * TransferLocalRef. Instances come only from wrapping existing Java objects through the internal
 * handle constructor.
 */
using System;
using Android.Runtime;

namespace Com.Zebra.Sdk.Settings
{
    /// <summary>
    /// Register ties this type to the Java class path given. DoNotGenerateAcw stops the build from
    /// generating an Android callable wrapper, because the Java class already exists and is only
    /// referenced from C#.
    /// </summary>
    [Register("com/zebra/sdk/settings/AlertCondition", DoNotGenerateAcw = true)]
    public sealed class AlertCondition : Java.Lang.Enum
    {
        /// <summary>
        /// Each of these ID fields starts as IntPtr.Zero, which the properties read as "not looked
        /// up yet". The matching property stores the JNI field ID here on first access. JNI field
        /// IDs stay valid while the class stays loaded, which is what lets one lookup serve every
        /// later get and set.
        /// </summary>
        static IntPtr ALL_MESSAGES_jfieldId;
        static IntPtr BATTERY_LOW_jfieldId;
        static IntPtr CLEAN_PRINTHEAD_jfieldId;
        static IntPtr COLD_START_jfieldId;
        static IntPtr CUTTER_JAMMED_jfieldId;
        static IntPtr HEAD_COLD_jfieldId;
        static IntPtr HEAD_ELEMENT_BAD_jfieldId;
        static IntPtr HEAD_OPEN_jfieldId;
        static IntPtr HEAD_TOO_HOT_jfieldId;
        static IntPtr LABEL_READY_jfieldId;
        static IntPtr MEDIA_LOW_jfieldId;
        static IntPtr NONE_jfieldId;
        static IntPtr PAPER_OUT_jfieldId;
        static IntPtr POWER_ON_jfieldId;
        static IntPtr POWER_SUPPLY_OVER_TEMP_jfieldId;
        static IntPtr PQ_JOB_COMPLETED_jfieldId;
        static IntPtr PRINTER_PAUSED_jfieldId;
        static IntPtr REPLACE_HEAD_jfieldId;
        static IntPtr REWIND_FULL_jfieldId;
        static IntPtr RFID_ERROR_jfieldId;
        static IntPtr RIBBON_IN_WARNING_jfieldId;
        static IntPtr RIBBON_LOW_jfieldId;
        static IntPtr RIBBON_OUT_jfieldId;
        static IntPtr SGD_SET_jfieldId;
        static IntPtr ZBI_BASIC_FORCED_ERROR_jfieldId;
        static IntPtr ZBI_BASIC_RUNTIME_ERROR_jfieldId;
        /// <summary>
        /// Filled in by JNIEnv.FindClass the first time class_ref is read. It is passed by ref, so
        /// each later read returns the stored class handle instead of searching again. It is
        /// internal, so other types in the assembly share the same handle.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// These method IDs are zero until their method first runs, then cached the same way as the
        /// field IDs above. Each one is tied to one exact Java name and signature.
        /// </summary>
        static IntPtr id_createAlertCondition_Ljava_lang_String_;
        static IntPtr id_valueOf_Ljava_lang_String_;
        static IntPtr id_values;

        /// <summary>
        /// The string in Register must match the Java static field name exactly, and the same
        /// string appears again in both lookups below. The C# property name plays no part in the
        /// JNI lookup.
        /// </summary>
        [Register("ALL_MESSAGES")]
        public static AlertCondition AllMessages
        {
            // The getter keeps no managed copy of the constant. Every call reads the field from
            // Java again and builds the result from that read.
            get
            {
                // On the first read ALL_MESSAGES_jfieldId is zero, so GetStaticFieldID runs. It
                // takes the field name and the type signature "L<class path>;", which is the JNI
                // form for an object of class AlertCondition. On the second read the ID is nonzero
                // and execution goes straight to the field read. A misspelt name or signature is
                // only detected here at run time, never at compile time.
                if (ALL_MESSAGES_jfieldId == IntPtr.Zero)
                    ALL_MESSAGES_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ALL_MESSAGES", "Lcom/zebra/sdk/settings/AlertCondition;");
                // Yields a local JNI reference to the object currently stored in the static field.
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ALL_MESSAGES_jfieldId);
                // TransferLocalRef hands the local reference to the wrapper machinery, which
                // becomes responsible for releasing it. Because ownership has moved, __ret must
                // not be deleted here afterwards.
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            // The setter shares the cached ID with the getter. Whichever accessor runs first
            // performs the lookup, and the other reuses it.
            set
            {
                if (ALL_MESSAGES_jfieldId == IntPtr.Zero)
                    ALL_MESSAGES_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ALL_MESSAGES", "Lcom/zebra/sdk/settings/AlertCondition;");
                // Turns the managed wrapper into a fresh local reference that JNI can accept as
                // the new field value.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, ALL_MESSAGES_jfieldId, native_value);
                // After SetStaticField the field holds its own reference to the object, so the
                // temporary local reference can go right away. Without this delete, each set would
                // leave one more local reference alive in the current JNI frame.
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// BatteryLow repeats the AllMessages pattern with its own ID field. When a constant is
        /// added, the ID field, the Register name and both quoted lookup names must all refer to
        /// the same Java field. A block copied without renaming its ID field would make two
        /// properties share one cached ID.
        /// </summary>
        [Register("BATTERY_LOW")]
        public static AlertCondition BatteryLow
        {
            get
            {
                if (BATTERY_LOW_jfieldId == IntPtr.Zero)
                    BATTERY_LOW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "BATTERY_LOW", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, BATTERY_LOW_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (BATTERY_LOW_jfieldId == IntPtr.Zero)
                    BATTERY_LOW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "BATTERY_LOW", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, BATTERY_LOW_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("CLEAN_PRINTHEAD")]
        public static AlertCondition CleanPrinthead
        {
            get
            {
                if (CLEAN_PRINTHEAD_jfieldId == IntPtr.Zero)
                    CLEAN_PRINTHEAD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CLEAN_PRINTHEAD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CLEAN_PRINTHEAD_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (CLEAN_PRINTHEAD_jfieldId == IntPtr.Zero)
                    CLEAN_PRINTHEAD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CLEAN_PRINTHEAD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, CLEAN_PRINTHEAD_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// From here to ZbiBasicRuntimeError every block follows the AllMessages getter and setter
        /// exactly. Only the ID field and the quoted Java name change.
        /// </summary>
        [Register("COLD_START")]
        public static AlertCondition ColdStart
        {
            get
            {
                if (COLD_START_jfieldId == IntPtr.Zero)
                    COLD_START_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "COLD_START", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, COLD_START_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (COLD_START_jfieldId == IntPtr.Zero)
                    COLD_START_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "COLD_START", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, COLD_START_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("CUTTER_JAMMED")]
        public static AlertCondition CutterJammed
        {
            get
            {
                if (CUTTER_JAMMED_jfieldId == IntPtr.Zero)
                    CUTTER_JAMMED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CUTTER_JAMMED", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CUTTER_JAMMED_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (CUTTER_JAMMED_jfieldId == IntPtr.Zero)
                    CUTTER_JAMMED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CUTTER_JAMMED", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, CUTTER_JAMMED_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("HEAD_COLD")]
        public static AlertCondition HeadCold
        {
            get
            {
                if (HEAD_COLD_jfieldId == IntPtr.Zero)
                    HEAD_COLD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_COLD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, HEAD_COLD_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (HEAD_COLD_jfieldId == IntPtr.Zero)
                    HEAD_COLD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_COLD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, HEAD_COLD_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// Multiword Java names map to PascalCase at the underscores, so HEAD_ELEMENT_BAD becomes
        /// HeadElementBad. The C# name can be changed freely, but the three quoted strings cannot.
        /// </summary>
        [Register("HEAD_ELEMENT_BAD")]
        public static AlertCondition HeadElementBad
        {
            get
            {
                if (HEAD_ELEMENT_BAD_jfieldId == IntPtr.Zero)
                    HEAD_ELEMENT_BAD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_ELEMENT_BAD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, HEAD_ELEMENT_BAD_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (HEAD_ELEMENT_BAD_jfieldId == IntPtr.Zero)
                    HEAD_ELEMENT_BAD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_ELEMENT_BAD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, HEAD_ELEMENT_BAD_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("HEAD_OPEN")]
        public static AlertCondition HeadOpen
        {
            get
            {
                if (HEAD_OPEN_jfieldId == IntPtr.Zero)
                    HEAD_OPEN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_OPEN", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, HEAD_OPEN_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (HEAD_OPEN_jfieldId == IntPtr.Zero)
                    HEAD_OPEN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_OPEN", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, HEAD_OPEN_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("HEAD_TOO_HOT")]
        public static AlertCondition HeadTooHot
        {
            get
            {
                if (HEAD_TOO_HOT_jfieldId == IntPtr.Zero)
                    HEAD_TOO_HOT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_TOO_HOT", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, HEAD_TOO_HOT_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (HEAD_TOO_HOT_jfieldId == IntPtr.Zero)
                    HEAD_TOO_HOT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "HEAD_TOO_HOT", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, HEAD_TOO_HOT_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("LABEL_READY")]
        public static AlertCondition LabelReady
        {
            get
            {
                if (LABEL_READY_jfieldId == IntPtr.Zero)
                    LABEL_READY_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LABEL_READY", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, LABEL_READY_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (LABEL_READY_jfieldId == IntPtr.Zero)
                    LABEL_READY_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "LABEL_READY", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, LABEL_READY_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("MEDIA_LOW")]
        public static AlertCondition MediaLow
        {
            get
            {
                if (MEDIA_LOW_jfieldId == IntPtr.Zero)
                    MEDIA_LOW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MEDIA_LOW", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MEDIA_LOW_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (MEDIA_LOW_jfieldId == IntPtr.Zero)
                    MEDIA_LOW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MEDIA_LOW", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, MEDIA_LOW_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// None is a Java enum constant read through JNI like the others, and it is distinct from a
        /// C# null reference.
        /// </summary>
        [Register("NONE")]
        public static AlertCondition None
        {
            get
            {
                if (NONE_jfieldId == IntPtr.Zero)
                    NONE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NONE", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, NONE_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (NONE_jfieldId == IntPtr.Zero)
                    NONE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "NONE", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, NONE_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("PAPER_OUT")]
        public static AlertCondition PaperOut
        {
            get
            {
                if (PAPER_OUT_jfieldId == IntPtr.Zero)
                    PAPER_OUT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PAPER_OUT", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, PAPER_OUT_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (PAPER_OUT_jfieldId == IntPtr.Zero)
                    PAPER_OUT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PAPER_OUT", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, PAPER_OUT_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("POWER_ON")]
        public static AlertCondition PowerOn
        {
            get
            {
                if (POWER_ON_jfieldId == IntPtr.Zero)
                    POWER_ON_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POWER_ON", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POWER_ON_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (POWER_ON_jfieldId == IntPtr.Zero)
                    POWER_ON_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POWER_ON", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, POWER_ON_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("POWER_SUPPLY_OVER_TEMP")]
        public static AlertCondition PowerSupplyOverTemp
        {
            get
            {
                if (POWER_SUPPLY_OVER_TEMP_jfieldId == IntPtr.Zero)
                    POWER_SUPPLY_OVER_TEMP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POWER_SUPPLY_OVER_TEMP", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POWER_SUPPLY_OVER_TEMP_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (POWER_SUPPLY_OVER_TEMP_jfieldId == IntPtr.Zero)
                    POWER_SUPPLY_OVER_TEMP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POWER_SUPPLY_OVER_TEMP", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, POWER_SUPPLY_OVER_TEMP_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// The Java name keeps PQ in capitals, while the C# name uses Pq. Only the quoted strings
        /// take part in the lookup.
        /// </summary>
        [Register("PQ_JOB_COMPLETED")]
        public static AlertCondition PqJobCompleted
        {
            get
            {
                if (PQ_JOB_COMPLETED_jfieldId == IntPtr.Zero)
                    PQ_JOB_COMPLETED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PQ_JOB_COMPLETED", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, PQ_JOB_COMPLETED_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (PQ_JOB_COMPLETED_jfieldId == IntPtr.Zero)
                    PQ_JOB_COMPLETED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PQ_JOB_COMPLETED", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, PQ_JOB_COMPLETED_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("PRINTER_PAUSED")]
        public static AlertCondition PrinterPaused
        {
            get
            {
                if (PRINTER_PAUSED_jfieldId == IntPtr.Zero)
                    PRINTER_PAUSED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PRINTER_PAUSED", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, PRINTER_PAUSED_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (PRINTER_PAUSED_jfieldId == IntPtr.Zero)
                    PRINTER_PAUSED_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PRINTER_PAUSED", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, PRINTER_PAUSED_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("REPLACE_HEAD")]
        public static AlertCondition ReplaceHead
        {
            get
            {
                if (REPLACE_HEAD_jfieldId == IntPtr.Zero)
                    REPLACE_HEAD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "REPLACE_HEAD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, REPLACE_HEAD_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (REPLACE_HEAD_jfieldId == IntPtr.Zero)
                    REPLACE_HEAD_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "REPLACE_HEAD", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, REPLACE_HEAD_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("REWIND_FULL")]
        public static AlertCondition RewindFull
        {
            get
            {
                if (REWIND_FULL_jfieldId == IntPtr.Zero)
                    REWIND_FULL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "REWIND_FULL", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, REWIND_FULL_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (REWIND_FULL_jfieldId == IntPtr.Zero)
                    REWIND_FULL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "REWIND_FULL", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, REWIND_FULL_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("RFID_ERROR")]
        public static AlertCondition RfidError
        {
            get
            {
                if (RFID_ERROR_jfieldId == IntPtr.Zero)
                    RFID_ERROR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RFID_ERROR", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RFID_ERROR_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (RFID_ERROR_jfieldId == IntPtr.Zero)
                    RFID_ERROR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RFID_ERROR", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, RFID_ERROR_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("RIBBON_IN_WARNING")]
        public static AlertCondition RibbonInWarning
        {
            get
            {
                if (RIBBON_IN_WARNING_jfieldId == IntPtr.Zero)
                    RIBBON_IN_WARNING_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIBBON_IN_WARNING", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RIBBON_IN_WARNING_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (RIBBON_IN_WARNING_jfieldId == IntPtr.Zero)
                    RIBBON_IN_WARNING_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIBBON_IN_WARNING", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, RIBBON_IN_WARNING_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("RIBBON_LOW")]
        public static AlertCondition RibbonLow
        {
            get
            {
                if (RIBBON_LOW_jfieldId == IntPtr.Zero)
                    RIBBON_LOW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIBBON_LOW", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RIBBON_LOW_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (RIBBON_LOW_jfieldId == IntPtr.Zero)
                    RIBBON_LOW_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIBBON_LOW", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, RIBBON_LOW_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("RIBBON_OUT")]
        public static AlertCondition RibbonOut
        {
            get
            {
                if (RIBBON_OUT_jfieldId == IntPtr.Zero)
                    RIBBON_OUT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIBBON_OUT", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RIBBON_OUT_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (RIBBON_OUT_jfieldId == IntPtr.Zero)
                    RIBBON_OUT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RIBBON_OUT", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, RIBBON_OUT_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("SGD_SET")]
        public static AlertCondition SgdSet
        {
            get
            {
                if (SGD_SET_jfieldId == IntPtr.Zero)
                    SGD_SET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SGD_SET", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, SGD_SET_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (SGD_SET_jfieldId == IntPtr.Zero)
                    SGD_SET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "SGD_SET", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, SGD_SET_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [Register("ZBI_BASIC_FORCED_ERROR")]
        public static AlertCondition ZbiBasicForcedError
        {
            get
            {
                if (ZBI_BASIC_FORCED_ERROR_jfieldId == IntPtr.Zero)
                    ZBI_BASIC_FORCED_ERROR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ZBI_BASIC_FORCED_ERROR", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ZBI_BASIC_FORCED_ERROR_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (ZBI_BASIC_FORCED_ERROR_jfieldId == IntPtr.Zero)
                    ZBI_BASIC_FORCED_ERROR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ZBI_BASIC_FORCED_ERROR", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, ZBI_BASIC_FORCED_ERROR_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// This is the last bound constant in the file. A constant present in the Java enum but
        /// without a block here has no property. Values() and ValueOf can still return it, because
        /// they ask Java directly instead of going through these properties.
        /// </summary>
        [Register("ZBI_BASIC_RUNTIME_ERROR")]
        public static AlertCondition ZbiBasicRuntimeError
        {
            get
            {
                if (ZBI_BASIC_RUNTIME_ERROR_jfieldId == IntPtr.Zero)
                    ZBI_BASIC_RUNTIME_ERROR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ZBI_BASIC_RUNTIME_ERROR", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ZBI_BASIC_RUNTIME_ERROR_jfieldId);
                return Java.Lang.Object.GetObject<AlertCondition>(__ret, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                if (ZBI_BASIC_RUNTIME_ERROR_jfieldId == IntPtr.Zero)
                    ZBI_BASIC_RUNTIME_ERROR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ZBI_BASIC_RUNTIME_ERROR", "Lcom/zebra/sdk/settings/AlertCondition;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                JNIEnv.SetStaticField(class_ref, ZBI_BASIC_RUNTIME_ERROR_jfieldId, native_value);
                JNIEnv.DeleteLocalRef(native_value);
            }
        }
        /// <summary>
        /// The new modifier hides the class_ref inherited from Java.Lang.Enum, so every lookup in
        /// this type resolves AlertCondition's own Java class. FindClass checks java_class_handle
        /// first. When it is zero, FindClass searches for the class and stores a global reference
        /// there, and later calls return that stored handle directly.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/zebra/sdk/settings/AlertCondition", ref java_class_handle);
            }
        }
        /// <summary>
        /// The Java.Lang.Object base reads this to learn which Java class this binding stands for.
        /// It returns the same handle that class_ref caches.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return class_ref;
            }
        }
        /// <summary>
        /// Pairs the managed type with the Java class from ThresholdClass. Both must describe the
        /// same binding, or the base class would match the wrong types.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get
            {
                return typeof(AlertCondition);
            }
        }
        /// <summary>
        /// Used when an existing Java reference has to be wrapped, for example by
        /// GetObject&lt;AlertCondition&gt; in the getters. The transfer argument tells the base
        /// class whether the wrapper takes over the handle or only borrows it. The constructor is
        /// internal, so code outside the assembly cannot wrap arbitrary handles as AlertCondition.
        /// </summary>
        internal AlertCondition(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// The JNI signature declares one String parameter and an AlertCondition return value. It
        /// has to match the string passed to GetStaticMethodID below character for character.
        /// </summary>
        [Register("createAlertCondition", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertCondition;", "")]
        public static AlertCondition CreateAlertCondition(string p0)
        {
            // Uses the same lazy caching as the field IDs, but through GetStaticMethodID. A
            // mismatch between this signature and the Java method makes the lookup fail when the
            // method is first called.
            if (id_createAlertCondition_Ljava_lang_String_ == IntPtr.Zero)
                id_createAlertCondition_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "createAlertCondition", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertCondition;");
            // NewString creates a Java string from p0 and returns a local reference. That
            // reference has to stay alive until the Java call below returns.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // JNI receives call arguments as a JValue array, and the array has one slot for the
            // single String parameter.
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // The returned local reference is wrapped at once with TransferLocalRef. Which
            // constant comes back depends entirely on the Java method, whose body is outside this
            // binding.
            AlertCondition __ret = Java.Lang.Object.GetObject<AlertCondition>(JNIEnv.CallStaticObjectMethod(class_ref, id_createAlertCondition_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            // The argument string is released only after the call and the wrapping are done,
            // because Java still reads it during the call.
            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }
        /// <summary>
        /// Every Java enum has a static valueOf(String). It returns the constant whose declared
        /// name equals the string exactly, including case.
        /// </summary>
        [Register("valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertCondition;", "")]
        public static AlertCondition ValueOf(string p0)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "valueOf", "(Ljava/lang/String;)Lcom/zebra/sdk/settings/AlertCondition;");
            // Trace for ValueOf("PAPER_OUT"): Java returns the PAPER_OUT constant, the same object
            // the PaperOut property reads from the static field. ValueOf("PaperOut") matches no
            // declared name, so Java's valueOf throws IllegalArgumentException, and the caller
            // receives it as an exception.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            JValue[] __args = new JValue[1];
            __args[0] = new JValue(native_p0);
            // Marshals the argument and result the same way as CreateAlertCondition. The string's
            // local reference is deleted on the next line, once wrapping is complete.
            AlertCondition __ret = Java.Lang.Object.GetObject<AlertCondition>(JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.DeleteLocalRef(native_p0);
            return __ret;
        }
        /// <summary>
        /// Java's enum values() returns a new array of all declared constants in declaration order
        /// on each call. Changing the returned array therefore never alters the enum itself.
        /// </summary>
        [Register("values", "()[Lcom/zebra/sdk/settings/AlertCondition;", "")]
        public static AlertCondition[] Values()
        {
            // Caches the values() method ID on first use, like the other method IDs. It needs no
            // argument array because the Java method takes no parameters.
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID(class_ref, "values", "()[Lcom/zebra/sdk/settings/AlertCondition;");
            // GetArray reads the returned Java array and builds a managed AlertCondition[] of
            // wrappers. TransferLocalRef lets it release the array's local reference once the
            // managed array has been built.
            return (AlertCondition[])JNIEnv.GetArray(JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof(AlertCondition));
        }
    }
}
