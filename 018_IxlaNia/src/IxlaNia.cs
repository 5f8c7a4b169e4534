/*
 * Declares late-bound COM interfaces through which managed code works with PDF form fields,
 * outline entries, page annotations and printing. Each interface is marked ComImport and
 * IDispatch-only, so every call becomes IDispatch::Invoke with the member's DispId. The GUID and
 * the DispIds must match the COM object, while the order of members in source has no effect on
 * dispatch. Strings cross as BSTRs and object parameters marked Struct cross as VARIANTs. Results
 * marked Interface come back as runtime callable wrappers over COM pointers.
 */
namespace IxlaNia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only interface for a document's form fields, whose members are reached by DispIds 1
    /// to 14 with no gaps.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("4E115701-73D1-4F41-977F-4E4FEF03A9FA")]
    public interface IPDFForm
    {
        /// <summary>
        /// Adds a field named and typed by the two BSTR arguments on the page at pageIndex, and
        /// returns the new field as a wrapped COM interface. The box is given by two corners in the
        /// order Left, Top, Right, Bottom, not by a width and height.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFFormField AddField([MarshalAs(UnmanagedType.BStr)] string bstrFieldName, [MarshalAs(UnmanagedType.BStr)] string bstrFieldType, int pageIndex, float Left, float Top, float Right, float Bottom);

        /// <summary>
        /// Addresses fields by a name string rather than by object, unlike RemoveField at DispId 7,
        /// which takes a field wrapper.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveFieldsByName([MarshalAs(UnmanagedType.BStr)] string bstrFieldName);

        /// <summary>
        /// arrFields is marshalled as a VARIANT, so a managed array passed here crosses as a
        /// SAFEARRAY inside it, and null crosses as an empty VARIANT. The runtime converts
        /// bEmptyFields to a VARIANT boolean for Invoke.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExportToFDF([MarshalAs(UnmanagedType.BStr)] string bstrFullPath, bool bEmptyFields, [MarshalAs(UnmanagedType.Struct)] object arrFields);

        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ImportFromFDF([MarshalAs(UnmanagedType.BStr)] string bstrFullPath);

        /// <summary>
        /// Together with GetFieldsCount at DispId 6, this exposes the fields as an indexed
        /// collection, and the count bounds the index range.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFFormField GetFieldByIndex(int index);

        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetFieldsCount();

        /// <summary>
        /// Takes the field as a typed COM interface pointer, so a wrapper returned by a getter on
        /// this interface can be passed back as it is.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveField([MarshalAs(UnmanagedType.Interface)] PDFFormField pFormField);

        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFFormField GetSelectedField();

        /// <summary>
        /// By name, the LT getters at DispIds 9 and 13 pair with ReleaseLTField at DispId 10.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFFormField GetLTFieldByIndex(int index);

        /// <summary>
        /// Unlike RemoveField, the argument is marshalled as a plain IDispatch pointer, so any
        /// object that exposes IDispatch can be passed here.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReleaseLTField([MarshalAs(UnmanagedType.IDispatch)] object formField);

        /// <summary>
        /// Both the old and the new name travel as BSTRs, and the outcome comes back as a bool
        /// converted from the dispatch result.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool RenameField([MarshalAs(UnmanagedType.BStr)] string bstrFieldName, [MarshalAs(UnmanagedType.BStr)] string bstrNewFieldName);

        /// <summary>
        /// Pairs a name with an index. GetFieldsCountByName at DispId 14 takes the same name string
        /// and returns an int that bounds this index.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFFormField GetFieldByName([MarshalAs(UnmanagedType.BStr)] string bstrName, int index);

        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFFormField GetLTFieldByName([MarshalAs(UnmanagedType.BStr)] string bstrName, int index);

        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetFieldsCountByName([MarshalAs(UnmanagedType.BStr)] string bstrName);
    }

    /// <summary>
    /// Field-level dispinterface whose DispIds run without gaps from 0x1b (27) to 0x2a (42). The
    /// decimal 30 and 40 are 0x1e and 0x28 of the same run, so writing them in either base changes
    /// nothing.
    /// </summary>
    [ComImport, Guid("A066A0EC-3630-4CFD-9AD5-6E2D57E63AFC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPDFFormField
    {
        /// <summary>
        /// Items and export values are passed as two separate VARIANT arguments, each able to carry
        /// an array.
        /// </summary>
        [DispId(0x1b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PopulateListOrComboBox([MarshalAs(UnmanagedType.Struct)] object arrItems, [MarshalAs(UnmanagedType.Struct)] object arrExportVal);

        /// <summary>
        /// The three color setters at DispIds 28 to 30 share one shape: a color-space name as a
        /// BSTR, then four floats whose names pair an RGB channel with a CMYK one. How each float
        /// is read therefore depends on the color-space string.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetBackgroundColor([MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, float redC, float greenM, float blueY, float AlphaK);

        [DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetBorderColor([MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, float redC, float greenM, float blueY, float AlphaK);

        [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetForegroundColor([MarshalAs(UnmanagedType.BStr)] string bstrColorSpace, float redC, float greenM, float blueY, float AlphaK);

        /// <summary>
        /// bstrFace selects the appearance that the caption applies to, as it does for the icon
        /// file in SetButtonIcon. Both are plain BSTRs and are not checked on the managed side.
        /// </summary>
        [DispId(0x1f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetButtonCaption([MarshalAs(UnmanagedType.BStr)] string bstrFace, [MarshalAs(UnmanagedType.BStr)] string bstrCaption);

        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetButtonIcon([MarshalAs(UnmanagedType.BStr)] string bstrFace, [MarshalAs(UnmanagedType.BStr)] string bstrFilePath);

        [DispId(0x21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetExportValues([MarshalAs(UnmanagedType.Struct)] object arrExportVal);

        /// <summary>
        /// Trigger names for this action and the two form actions below are free BSTR text, and the
        /// managed side does not check them.
        /// </summary>
        [DispId(0x22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetJavaScriptAction([MarshalAs(UnmanagedType.BStr)] string bstrTrigger, [MarshalAs(UnmanagedType.BStr)] string bstrJavaScript);

        /// <summary>
        /// Here bFlags is a 16-bit short, but in the submit action it is a 32-bit int, so the two
        /// calls send VARIANTs of different integer types.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetResetFormAction([MarshalAs(UnmanagedType.BStr)] string bstrTrigger, short bFlags, [MarshalAs(UnmanagedType.Struct)] object arrFields);

        [DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSubmitFormAction([MarshalAs(UnmanagedType.BStr)] string bstrTrigger, [MarshalAs(UnmanagedType.BStr)] string bstrURL, int bFlags, [MarshalAs(UnmanagedType.Struct)] object arrFields);

        /// <summary>
        /// The four rectangle getters return the edges one at a time as floats, the same four edges
        /// that AddField takes in a single call.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetPageIndex();

        [DispId(0x26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetRectTop();

        [DispId(0x27), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetRectLeft();

        [DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetRectRight();

        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        float GetRectBottom();

        [DispId(0x2a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsDateField();
    }

    /// <summary>
    /// Read-only access to one outline entry plus NavigateOutline. The title is available both as a
    /// BSTR at DispId 2 and as a VARIANT at DispId 3.
    /// </summary>
    [ComImport, Guid("2B983562-2968-419C-BF16-F5C39E606019"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPDFOutline
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NavigateOutline();

        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutlineTitle();

        /// <summary>
        /// Returns the title as a VARIANT converted to object, so callers must check its runtime
        /// type before using it.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetOutLineTitle2();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Link_Dest GetOutlineDest();

        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAction GetOutlineAction();

        /// <summary>
        /// The color comes back as an unsigned 32-bit value, and this declaration does not say how
        /// the channels are packed in it.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        uint GetOutlineColor();

        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetOutlineExpandValue();
    }

    /// <summary>
    /// Per-page annotation dispinterface that addresses annotations by index (DispIds 1, 4, 5 and
    /// 7), by object, or by name (DispId 10).
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("6554A977-46CE-44C1-83A9-23C4E0DCF160")]
    public interface IPDFPageAnnots
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAnnot GetAnnot(int AnnotIndex);

        /// <summary>
        /// AnnotToAddAfter passes an existing annotation as a typed interface, and SubType is a
        /// BSTR. The rectangle uses the same Left, Top, Right, Bottom order as AddField on
        /// IPDFForm.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAnnot AddAnnot([MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToAddAfter, [MarshalAs(UnmanagedType.BStr)] string SubType, float Left, float Top, float Right, float Bottom);

        /// <summary>
        /// Returns an int, unlike the void RemoveField on IPDFForm, so the caller gets a value back
        /// from the COM object.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RemoveAnnot([MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToRemove);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        int GetAnnotIndex([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        int GetAnnotsCount();

        /// <summary>
        /// Takes a typed PDFAnnot interface, whereas ReleaseLTField on IPDFForm takes an untyped
        /// IDispatch object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReleaseLTAnnot([MarshalAs(UnmanagedType.Interface)] PDFAnnot Annot);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAnnot GetLTAnnot(int AnnotIndex);

        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAnnot AddLTAnnot([MarshalAs(UnmanagedType.Interface)] PDFAnnot AnnotToAddAfter, [MarshalAs(UnmanagedType.BStr)] string SubType, float Left, float Top, float Right, float Bottom);

        /// <summary>
        /// The numeric inputs are plain ints plus a 16-bit short page index, unlike the int
        /// pageIndex that AddField takes. flag is free BSTR text.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetStampParam(int source, int length, int nSourceType, [MarshalAs(UnmanagedType.BStr)] string flag, short pageIndex);

        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PDFAnnot GetAnnotByName([MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Printing dispinterface whose DispIds run 15 to 21 without gaps, written partly in hex (0x10
    /// to 0x13 and 0x15) and partly in decimal (15 and 20).
    /// </summary>
    [Guid("17946652-7AAA-4EFF-8B63-7CF540F883D5"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport]
    public interface IPDFPrinter
    {
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintWithDialog();

        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PrintQuiet();

        /// <summary>
        /// paperSize is a raw int with no enum on the managed side, while SetPaperSizeByPage at
        /// DispId 20 takes a bool instead.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetPaperSize(int paperSize);

        /// <summary>
        /// Together with GetSystemPrinterNameByIndex, this lets a caller enumerate printers, with
        /// the count bounding the index passed to that call.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetSystemPrinterCount();

        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSystemPrinterNameByIndex(int index);

        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetPaperSizeByPage(bool bPage);

        /// <summary>
        /// nDuplexMode is a 16-bit short, and the outcome comes back as a bool converted from the
        /// dispatch return value.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetDuplexMode(short nDuplexMode);
    }
}
