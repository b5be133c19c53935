/*
 * Declares the managed view of a COM imaging component so C# can create its objects and receive
 * its events. Each *Class type is a ComImport wrapper whose extern InternalCall methods the
 * runtime forwards to the underlying COM object. Each same-named interface carries CoClass, so
 * writing new on the interface creates that wrapper. Collection wrappers turn the component's COM
 * enumerators into IEnumerator for foreach, and strings cross as BSTR. Events take the reverse
 * path: the component calls the _IICImagingControlEvents dispinterface on the sink helper, which
 * hands each call to a delegate field. Suppresses warning CS1591 for the many public interop
 * members here that carry no XML documentation.
 */
#pragma warning disable 1591

namespace ICImagingControl3 {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport means the runtime creates and calls a COM object instead of running managed
    /// bodies. ClassInterfaceType.None means no extra class interface is generated, so the object
    /// is reached only through the interfaces listed.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557E15")]
    [ClassInterface(ClassInterfaceType.None)]
    public class OverlayBitmapClass : IOverlayBitmap, OverlayBitmap {
        
        /// <summary>
        /// The device-context handle crosses as a 32-bit int, and ReleaseDC takes an int of the
        /// same kind, so a value obtained from GetDC is the one handed back to ReleaseDC.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int GetDC();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ReleaseDC([In()] int DC);
        
        /// <summary>
        /// Text is marshalled as a BSTR. The colour and position are plain ints passed unchanged to
        /// the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void DrawText([In()] int TextForeColor, [In()] int x, [In()] int y, [In()] [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// The line runs from (XStart, YStart) to (XEnd, YEnd), and the colour is passed as a raw
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void DrawLine([In()] int Color, [In()] int XStart, [In()] int YStart, [In()] int XEnd, [In()] int YEnd);
        
        /// <summary>
        /// (x0, y0) and (x1, y1) are two corners of the rectangle. DrawFrameRect takes the same
        /// arguments for the outline-only form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void DrawSolidRect([In()] int Color, [In()] int x0, [In()] int y0, [In()] int x1, [In()] int y1);
        
        /// <summary>
        /// Takes only a colour and no coordinates, so it applies to the whole bitmap rather than a
        /// region.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Fill([In()] int Color);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void DrawFrameRect([In()] int Color, [In()] int x0, [In()] int y0, [In()] int x1, [In()] int y1);
        
        /// <summary>
        /// The ellipse is given by the same two-corner box as the rectangles. DrawFrameEllipse
        /// below is the outline-only counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void DrawSolidEllipse([In()] int Color, [In()] int x0, [In()] int y0, [In()] int x1, [In()] int y1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void DrawFrameEllipse([In()] int Color, [In()] int x0, [In()] int y0, [In()] int x1, [In()] int y1);
    }
    
    /// <summary>
    /// Because of CoClass plus ComImport, new OverlayBitmap() in C# compiles to creating
    /// OverlayBitmapClass and returns it typed as this interface.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557E14")]
    [CoClass(typeof(OverlayBitmapClass))]
    public interface OverlayBitmap : IOverlayBitmap {
    }
    
    /// <summary>
    /// The members carry explicit numbers. Any code that passes them to the component sends these
    /// ints, so renumbering them would change their meaning.
    /// </summary>
    public enum OverlayColorModes {
        
        OVERLAY_COLORMODE_BESTFIT = 0,
        
        OVERLAY_COLORMODE_GRAYSCALE = 1,
        
        OVERLAY_COLORMODE_COLOR = 2,
    }
    
    /// <summary>
    /// The non-zero values are distinct bits (1, 2, 4), so they can be OR-ed. For example, DEVICE |
    /// DISPLAY is 5. The enum has no [Flags], so 5 prints as "5", not as the two names.
    /// </summary>
    public enum PathPositions {
        
        PATHPOSITION_NONE = 0,
        
        PATHPOSITION_DEVICE = 1,
        
        PATHPOSITION_SINK = 2,
        
        PATHPOSITION_DISPLAY = 4,
    }
    
    /// <summary>
    /// The colour formats ImageBuffer.SaveAsBitmap writes: 8-bit grey, 24-bit and 32-bit colour.
    /// </summary>
    public enum ICImagingControlColorformats {
        
        COLORFORMAT_Y8 = 0,
        
        COLORFORMAT_RGB24 = 1,
        
        COLORFORMAT_RGB32 = 2,
    }
    
    /// <summary>
    /// DefaultMember names InterfaceID as the member that late-bound callers reach when they use
    /// the object without naming a member.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F07")]
    [DefaultMember(@"InterfaceID")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDAbsoluteValuePropertyClass : IVCDAbsoluteValueProperty, VCDAbsoluteValueProperty {
        
        /// <summary>
        /// Dispatch ids are scoped to each interface, so DispId 5 here does not clash with DispId 5
        /// on the other property wrappers or on OverlayBitmapClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Update();
    }
    
    [ComImport()]
    [Guid("99B44940-BFE1-4083-ADA1-BE703F4B8E08")]
    [CoClass(typeof(VCDAbsoluteValuePropertyClass))]
    public interface VCDAbsoluteValueProperty : IVCDAbsoluteValueProperty {
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F05")]
    [DefaultMember(@"InterfaceID")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDButtonPropertyClass : IVCDButtonProperty, VCDButtonProperty {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Update();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect of pushing is visible only through
        /// later reads on the property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void Push();
    }
    
    [ComImport()]
    [Guid("99B44940-BFE1-4083-ADA1-BE703F4B8E05")]
    [CoClass(typeof(VCDButtonPropertyClass))]
    public interface VCDButtonProperty : IVCDButtonProperty {
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F06")]
    [DefaultMember(@"InterfaceID")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDMapStringsPropertyClass : IVCDMapStringsProperty, VCDMapStringsProperty {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Update();
    }
    
    [ComImport()]
    [Guid("99B44940-BFE1-4083-ADA1-BE703F4B8E06")]
    [CoClass(typeof(VCDMapStringsPropertyClass))]
    public interface VCDMapStringsProperty : IVCDMapStringsProperty {
    }
    
    /// <summary>
    /// Listing System.Collections.IEnumerable among the interfaces is what lets C# foreach iterate
    /// the element through GetEnumerator below.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F14")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDPropertyElementClass : IVCDPropertyElement, VCDPropertyElement, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM id for the new-enumerator member. The custom marshaler
        /// wraps the COM enumerator it returns as a .NET IEnumerator, so foreach yields the items
        /// the component enumerates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The id is sent as a BSTR, and the result is marshalled as a COM interface pointer typed
        /// as VCDPropertyInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VCDPropertyInterface FindInterface([In()] [MarshalAs(UnmanagedType.BStr)] string InterfaceID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Update();
    }
    
    [ComImport()]
    [Guid("99B44938-BFE1-4083-ADA1-BE703F4B8E03")]
    [CoClass(typeof(VCDPropertyElementClass))]
    public interface VCDPropertyElement : IVCDPropertyElement {
    }
    
    /// <summary>
    /// Acts as a collection wrapper: it is enumerable like the element class, and it adds lookups
    /// that go one level down (to an element) or straight to an interface.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F13")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDPropertyElementsClass : IVCDPropertyElements, VCDPropertyElements, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Looks up by a single ElementID, whereas FindInterface below takes an InterfacePath
        /// string rather than a plain id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VCDPropertyElement FindElement([In()] [MarshalAs(UnmanagedType.BStr)] string ElementID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VCDPropertyInterface FindInterface([In()] [MarshalAs(UnmanagedType.BStr)] string InterfacePath);
    }
    
    [ComImport()]
    [Guid("99B44938-BFE1-4083-ADA1-BE703F4B8E02")]
    [CoClass(typeof(VCDPropertyElementsClass))]
    public interface VCDPropertyElements : IVCDPropertyElements {
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F16")]
    [DefaultMember(@"InterfaceID")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDPropertyInterfaceClass : IVCDPropertyInterface, VCDPropertyInterface {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Update();
    }
    
    [ComImport()]
    [Guid("99B44938-BFE1-4083-ADA1-BE703F4B8E05")]
    [CoClass(typeof(VCDPropertyInterfaceClass))]
    public interface VCDPropertyInterface : IVCDPropertyInterface {
    }
    
    /// <summary>
    /// Unlike the property-interface wrappers, the default member here is Name rather than
    /// InterfaceID.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F12")]
    [DefaultMember(@"Name")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDPropertyItemClass : IVCDPropertyItem, VCDPropertyItem {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Update();
        
        /// <summary>
        /// pXmlStr is a BSTR passed by reference, so the component can replace the caller's string
        /// with a new one. FHidden only hides the method from type-library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Save([MarshalAs(UnmanagedType.BStr)] ref string pXmlStr);
        
        /// <summary>
        /// The input string is passed by value, in contrast to Save's ref parameter, and nothing is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Load([MarshalAs(UnmanagedType.BStr)] string dataStr);
    }
    
    [ComImport()]
    [Guid("99B44938-BFE1-4083-ADA1-BE703F4B8E01")]
    [CoClass(typeof(VCDPropertyItemClass))]
    public interface VCDPropertyItem : IVCDPropertyItem {
    }
    
    /// <summary>
    /// Top-level collection wrapper: it enumerates items and can resolve an item, an element or an
    /// interface from a single string each.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F11")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDPropertyItemsClass : IVCDPropertyItems, VCDPropertyItems, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The item is passed in as a COM interface pointer. FHidden hides Add from type-library
        /// browsers, but it stays callable from C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] VCDPropertyItem pItem);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Update();
        
        /// <summary>
        /// Returns the collection's state as a BSTR, while Load takes a string. Both act on the
        /// whole collection rather than on one item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Save();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.BStr)] string LoadString);
        
        /// <summary>
        /// SpecialName together with the get_ prefix marks this as the getter of an indexed
        /// property Supported[ItemName]. C# cannot declare that form, so it is called as a method,
        /// one name per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(6)]
        public virtual extern bool get_Supported([In()] [MarshalAs(UnmanagedType.BStr)] string ItemName);
        
        /// <summary>
        /// Takes an ItemID, whereas FindElement and FindInterface below take a path string. All
        /// three return COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VCDPropertyItem FindItem([In()] [MarshalAs(UnmanagedType.BStr)] string ItemID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VCDPropertyElement FindElement([In()] [MarshalAs(UnmanagedType.BStr)] string ElementPath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VCDPropertyInterface FindInterface([In()] [MarshalAs(UnmanagedType.BStr)] string InterfacePath);
    }
    
    [ComImport()]
    [Guid("99B44938-BFE1-4083-ADA1-BE703F4B8E00")]
    [CoClass(typeof(VCDPropertyItemsClass))]
    public interface VCDPropertyItems : IVCDPropertyItems {
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F03")]
    [DefaultMember(@"InterfaceID")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDRangePropertyClass : IVCDRangeProperty, VCDRangeProperty {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Update();
    }
    
    [ComImport()]
    [Guid("99B44940-BFE1-4083-ADA1-BE703F4B8E03")]
    [CoClass(typeof(VCDRangePropertyClass))]
    public interface VCDRangeProperty : IVCDRangeProperty {
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557F04")]
    [DefaultMember(@"InterfaceID")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VCDSwitchPropertyClass : IVCDSwitchProperty, VCDSwitchProperty {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Update();
    }
    
    [ComImport()]
    [Guid("99B44940-BFE1-4083-ADA1-BE703F4B8E04")]
    [CoClass(typeof(VCDSwitchPropertyClass))]
    public interface VCDSwitchProperty : IVCDSwitchProperty {
    }
    
    /// <summary>
    /// Implements IEnumerable through the same custom-marshalled GetEnumerator pattern, so the
    /// formats can be walked with foreach.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557E05")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VideoFormatsClass : IVideoFormats, VideoFormats, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Maps a format string to an int index. The string crosses as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int FindIndex([In()] [MarshalAs(UnmanagedType.BStr)] string VideoFormatString);
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557E04")]
    [CoClass(typeof(VideoFormatsClass))]
    public interface VideoFormats : IVideoFormats {
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557E09")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VideoNormsClass : IVideoNorms, VideoNorms, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The parameter is named DeviceName, although it belongs to the norms collection.
        /// Marshalling is the same as VideoFormats.FindIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int FindIndex([In()] [MarshalAs(UnmanagedType.BStr)] string DeviceName);
    }
    
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557E08")]
    [CoClass(typeof(VideoNormsClass))]
    public interface VideoNorms : IVideoNorms {
    }
    
    /// <summary>
    /// InterfaceIsIDispatch makes this a dispinterface. The component fires events through
    /// IDispatch::Invoke with these DispIds, so each id must stay as declared.
    /// </summary>
    [ComImport()]
    [Guid("E0110BE7-EBF0-4612-B2F8-817194557DE9")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IICImagingControlEvents {
        
        /// <summary>
        /// The mouse position arrives as two shorts, while the scroll events below use ints. Button
        /// and Shift are passed through as raw ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void MouseDown([In()] int Button, [In()] int Shift, [In()] short XPos, [In()] short YPos);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void MouseUp([In()] int Button, [In()] int Shift, [In()] short XPos, [In()] short YPos);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void MouseMove([In()] int Button, [In()] int Shift, [In()] short XPos, [In()] short YPos);
        
        /// <summary>
        /// Carries only an int buffer index, not the image data itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ImageAvailable([In()] int BufferIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void DeviceLost();
        
        /// <summary>
        /// DispIds 7 and 8 are declared before 6. Order is irrelevant because a dispinterface is
        /// matched by id, not by vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnHScroll([In()] int XPos, [In()] int YPos);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnVScroll([In()] int XPos, [In()] int YPos);
        
        /// <summary>
        /// The overlay arrives as an OverlayBitmap interface pointer, alongside start and end times
        /// given as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OverlayUpdate([In()] [MarshalAs(UnmanagedType.Interface)] OverlayBitmap Overlay, [In()] double SampleStartTime, [In()] double SampleEndTime);
    }
    
    /// <summary>
    /// Not exposed to COM. These delegates exist only for the managed side to hold handlers; their
    /// signatures mirror the matching dispinterface methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_DeviceLostEventHandler();
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_ImageAvailableEventHandler([In()] int BufferIndex);
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_MouseDownEventHandler([In()] int Button, [In()] int Shift, [In()] short XPos, [In()] short YPos);
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_MouseMoveEventHandler([In()] int Button, [In()] int Shift, [In()] short XPos, [In()] short YPos);
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_MouseUpEventHandler([In()] int Button, [In()] int Shift, [In()] short XPos, [In()] short YPos);
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_OnHScrollEventHandler([In()] int XPos, [In()] int YPos);
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_OnVScrollEventHandler([In()] int XPos, [In()] int YPos);
    
    [ComVisible(false)]
    public delegate void _IICImagingControlEvents_OverlayUpdateEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] OverlayBitmap Overlay, [In()] double SampleStartTime, [In()] double SampleEndTime);
    
    /// <summary>
    /// The event sink: advised on the component's connection point for _IICImagingControlEvents,
    /// it forwards each event call to its delegate when that is set. m_dwCookie holds what Advise
    /// returned, for Unadvise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IICImagingControlEvents_SinkHelper : _IICImagingControlEvents {
        
        /// <summary>
        /// Public, assignable slots. Whatever code advises the sink stores its handlers here, and a
        /// slot left null makes that event a no-op.
        /// </summary>
        public _IICImagingControlEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _IICImagingControlEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        public _IICImagingControlEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _IICImagingControlEvents_ImageAvailableEventHandler m_ImageAvailableDelegate;
        
        public _IICImagingControlEvents_DeviceLostEventHandler m_DeviceLostDelegate;
        
        public _IICImagingControlEvents_OnHScrollEventHandler m_OnHScrollDelegate;
        
        public _IICImagingControlEvents_OnVScrollEventHandler m_OnVScrollDelegate;
        
        public _IICImagingControlEvents_OverlayUpdateEventHandler m_OverlayUpdateDelegate;
        
        /// <summary>
        /// Stays 0 until the advising code stores the cookie. No method in this class reads it.
        /// </summary>
        public int m_dwCookie;
        
        public void MouseDown(int Button, int Shift, short XPos, short YPos) {
            // ?.Invoke reads the field once, so a handler cleared on another thread between the
            // null check and the call cannot cause a NullReferenceException. An exception thrown
            // by the handler goes back out through the COM call to the component.
            m_MouseDownDelegate?.Invoke(Button, Shift, XPos, YPos);
        }
        
        public void MouseUp(int Button, int Shift, short XPos, short YPos) {
            m_MouseUpDelegate?.Invoke(Button, Shift, XPos, YPos);
        }
        
        public void MouseMove(int Button, int Shift, short XPos, short YPos) {
            m_MouseMoveDelegate?.Invoke(Button, Shift, XPos, YPos);
        }
        
        public void ImageAvailable(int BufferIndex) {
            // Forwards only the index. Resolving it to actual image data is left to the handler.
            m_ImageAvailableDelegate?.Invoke(BufferIndex);
        }
        
        public void DeviceLost() {
            m_DeviceLostDelegate?.Invoke();
        }
        
        public void OnHScroll(int XPos, int YPos) {
            m_OnHScrollDelegate?.Invoke(XPos, YPos);
        }
        
        public void OnVScroll(int XPos, int YPos) {
            m_OnVScrollDelegate?.Invoke(XPos, YPos);
        }
        
        public void OverlayUpdate(OverlayBitmap Overlay, double SampleStartTime, double SampleEndTime) {
            // Passes through the same overlay pointer the component supplied, so a handler can
            // draw on it with OverlayBitmap's methods during this call.
            m_OverlayUpdateDelegate?.Invoke(Overlay, SampleStartTime, SampleEndTime);
        }
    }
}
