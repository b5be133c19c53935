/*
 * Declares the COM interop types that .NET code uses to reach a native imaging component. They
 * cover overlay drawing, image buffers that can be saved or read, lists of input channels, media
 * stream containers, video formats and norms, a lookup tree of device property items, elements and
 * interfaces, and a media stream sink. Every type is ComImport, so the runtime resolves it by its
 * GUID and forwards each call to the COM object; none has a managed body. The collections share
 * one enumeration path, the standard DISPID_NEWENUM slot plus a custom marshaler, so foreach works
 * over native lists. Each creatable class is paired with a same-GUID interface marked CoClass, so
 * callers can write new on the interface and receive the class.
 */
namespace ICImagingControl3 {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Overlay drawing interface. With no InterfaceType attribute, a ComImport interface defaults
    /// to dual, so the declaration order below fixes the vtable slots as well as the DispIds.
    /// Reordering, inserting or removing members shifts every later slot and sends calls to the
    /// wrong native entry.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E14")]
    public interface IOverlayBitmap {
        
        /// <summary>
        /// The device context handle comes back as a plain 32-bit int with no SafeHandle or other
        /// managed wrapper, so nothing releases it automatically. ReleaseDC takes the same int type
        /// back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int GetDC();
        
        /// <summary>
        /// DC crosses unchanged as an int. The marshaler applies no conversion or validation, so
        /// the value given is exactly what the native side receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void ReleaseDC(
                        [System.Runtime.InteropServices.InAttribute()]
                        int DC);
        
        /// <summary>
        /// Text is marshaled as a BSTR that the interop layer allocates for the call and frees
        /// afterwards. TextForeColor, x and y travel as raw ints whose meaning is set entirely on
        /// the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void DrawText(
                       [System.Runtime.InteropServices.InAttribute()]
                       int TextForeColor,
                       [System.Runtime.InteropServices.InAttribute()]
                       int x,
                       [System.Runtime.InteropServices.InAttribute()]
                       int y,
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string Text);
        
        /// <summary>
        /// Draws from (XStart, YStart) to (XEnd, YEnd). Color uses the same int form as
        /// TextForeColor and the other drawing calls, and no conversion happens on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void DrawLine(
                       [System.Runtime.InteropServices.InAttribute()]
                       int Color,
                       [System.Runtime.InteropServices.InAttribute()]
                       int XStart,
                       [System.Runtime.InteropServices.InAttribute()]
                       int YStart,
                       [System.Runtime.InteropServices.InAttribute()]
                       int XEnd,
                       [System.Runtime.InteropServices.InAttribute()]
                       int YEnd);
        
        /// <summary>
        /// The rectangle is passed as two coordinate pairs, x0/y0 and x1/y1, not as a position plus
        /// a size. DrawFrameRect, DrawSolidEllipse and DrawFrameEllipse use this same argument
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void DrawSolidRect(
                            [System.Runtime.InteropServices.InAttribute()]
                            int Color,
                            [System.Runtime.InteropServices.InAttribute()]
                            int x0,
                            [System.Runtime.InteropServices.InAttribute()]
                            int y0,
                            [System.Runtime.InteropServices.InAttribute()]
                            int x1,
                            [System.Runtime.InteropServices.InAttribute()]
                            int y1);
        
        /// <summary>
        /// Takes a single color and no coordinates. It is the only drawing call here without a
        /// region or position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void Fill(
                   [System.Runtime.InteropServices.InAttribute()]
                   int Color);
        
        /// <summary>
        /// Uses the same Color, x0, y0, x1, y1 order as DrawSolidRect. Callers that switch between
        /// the filled and framed variants need to change only the method name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void DrawFrameRect(
                            [System.Runtime.InteropServices.InAttribute()]
                            int Color,
                            [System.Runtime.InteropServices.InAttribute()]
                            int x0,
                            [System.Runtime.InteropServices.InAttribute()]
                            int y0,
                            [System.Runtime.InteropServices.InAttribute()]
                            int x1,
                            [System.Runtime.InteropServices.InAttribute()]
                            int y1);
        
        /// <summary>
        /// Ellipses are given by the same two coordinate pairs as the rectangles, not by a centre
        /// and radii.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void DrawSolidEllipse(
                               [System.Runtime.InteropServices.InAttribute()]
                               int Color,
                               [System.Runtime.InteropServices.InAttribute()]
                               int x0,
                               [System.Runtime.InteropServices.InAttribute()]
                               int y0,
                               [System.Runtime.InteropServices.InAttribute()]
                               int x1,
                               [System.Runtime.InteropServices.InAttribute()]
                               int y1);
        
        /// <summary>
        /// Same argument order as DrawSolidEllipse. A failing HRESULT from any of these drawing
        /// calls surfaces as a COMException, because no member here uses PreserveSig.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void DrawFrameEllipse(
                               [System.Runtime.InteropServices.InAttribute()]
                               int Color,
                               [System.Runtime.InteropServices.InAttribute()]
                               int x0,
                               [System.Runtime.InteropServices.InAttribute()]
                               int y0,
                               [System.Runtime.InteropServices.InAttribute()]
                               int x1,
                               [System.Runtime.InteropServices.InAttribute()]
                               int y1);
    }
    
    /// <summary>
    /// Class for the image buffer collection. ClassInterfaceType.None means no class interface is
    /// generated, so the object is reached only through IImageBuffers and ImageBuffers. The GUID
    /// here is the class id, distinct from the interface ids.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557DFD")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ImageBuffersClass : IImageBuffers, ImageBuffers, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The native object returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator, so foreach walks the native
        /// buffers. InternalCall with extern leaves no managed body; the runtime forwards the call
        /// to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Carries the same GUID as IImageBuffers, so casting a COM object to either one queries the
    /// same interface. CoClass lets C# code write new ImageBuffers() and receive an
    /// ImageBuffersClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557DFC")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(ImageBuffersClass))]
    public interface ImageBuffers : IImageBuffers {
    }
    
    /// <summary>
    /// Class for a single image buffer. Each extern member repeats an IImageBuffer member with the
    /// same DispId and signature, so a change to one declaration must be made to the other as well.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557DFB")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ImageBufferClass : IImageBuffer, ImageBuffer {
        
        /// <summary>
        /// Filename is sent as a BSTR. Errors the native call reports through its HRESULT are
        /// raised as managed exceptions, not returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void SaveImage(
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                        string Filename);
        
        /// <summary>
        /// The result comes back as a VARIANT, which the marshaler converts to object. Its runtime
        /// type depends on what the native side places in the VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetImageData();
        
        /// <summary>
        /// Buffer is passed by reference as a VARIANT. Because only In is set, the marshaler copies
        /// the value inward and does not copy back any change the native side makes to the caller's
        /// variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void ReleaseImageData(
                              [System.Runtime.InteropServices.InAttribute()]
                              [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
                              ref object Buffer);
        
        /// <summary>
        /// Returns a plain int with no marshaling conversion. What the value refers to is defined
        /// by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int GetDib();
        
        /// <summary>
        /// Lock, Unlock and ForceUnlock take no arguments and return nothing. Their only observable
        /// result on the managed side is an exception when the native call fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void Lock();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Unlock();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ForceUnlock();

        /// <summary>
        /// The qualitiy value is passed as a raw int. No range check happens on the managed side,
        /// so whatever the caller supplies reaches native code unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void SaveAsJpeg(
                     [System.Runtime.InteropServices.InAttribute()]
                     [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                     string Filename,
                     [System.Runtime.InteropServices.InAttribute()]
                     int qualitiy);

        /// <summary>
        /// Colorformat is an enum and marshals as its underlying integer, so the enum's numeric
        /// values must match the native definition for the right format to be chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void SaveAsBitmap(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string Filename,
                       [System.Runtime.InteropServices.InAttribute()]
                       ICImagingControlColorformats Colorformat);
    }
    
    /// <summary>
    /// Shares IImageBuffer's GUID, and CoClass maps new ImageBuffer() to ImageBufferClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557DFA")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(ImageBufferClass))]
    public interface ImageBuffer : IImageBuffer {
    }

    /// <summary>
    /// Collection class for input channels. It follows ImageBuffersClass, with enumeration plus a
    /// lookup that turns a device name into an index.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E0D")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class InputChannelsClass : IInputChannels, InputChannels, System.Collections.IEnumerable {
        
        /// <summary>
        /// Uses the same DISPID_NEWENUM and custom-marshaler path as
        /// ImageBuffersClass.GetEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DeviceName is sent as a BSTR and the native int result is returned as is. There is no
        /// managed handling of a name that is not found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int FindIndex(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string DeviceName);
    }
    
    /// <summary>
    /// Same GUID as IInputChannels, so new InputChannels() creates an InputChannelsClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E0C")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(InputChannelsClass))]
    public interface InputChannels : IInputChannels {
    }

    /// <summary>
    /// Collection class for media stream containers. Its shape matches InputChannelsClass, with
    /// enumeration and a lookup by ContainerName.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E1F")]
    public class MediaStreamContainersClass : IMediaStreamContainers, MediaStreamContainers, System.Collections.IEnumerable {
        
        /// <summary>
        /// Enumerates the native containers through the marshaler-wrapped IEnumVARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// ContainerName goes out as a BSTR, and the index comes back exactly as the native side
        /// computes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int FindIndex(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string ContainerName);
    }
    
    /// <summary>
    /// Same GUID as IMediaStreamContainers; new MediaStreamContainers() yields a
    /// MediaStreamContainersClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E1E")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(MediaStreamContainersClass))]
    public interface MediaStreamContainers : IMediaStreamContainers {
    }
    
    /// <summary>
    /// COM interop does not place a base interface's members in a derived ComImport interface's
    /// vtable. GetEnumerator is therefore redeclared with new so that this interface has its own
    /// slot carrying DispId -4 and the marshaler.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557DFC")]
    public interface IImageBuffers : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Per-buffer interface whose DispIds, 2 through 14, match ImageBufferClass. Late-bound callers
    /// dispatch by these ids, and vtable callers by declaration order, so both must match the
    /// native definition.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557DFA")]
    public interface IImageBuffer {

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SaveImage(
                        [System.Runtime.InteropServices.InAttribute()]
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                        string Filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetImageData();
        
        /// <summary>
        /// Declared the same as in ImageBufferClass: an In-only ref VARIANT, so native changes are
        /// not copied back to the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void ReleaseImageData(
                              [System.Runtime.InteropServices.InAttribute()]
                              [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
                              ref object Buffer);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int GetDib();
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Lock();
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Unlock();
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void ForceUnlock();

        /// <summary>
        /// Same signature as the class method. The qualitiy int and the BSTR file name are the only
        /// inputs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void SaveAsJpeg(
                     [System.Runtime.InteropServices.InAttribute()]
                     [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                     string Filename,
                     [System.Runtime.InteropServices.InAttribute()]
                     int qualitiy);

        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SaveAsBitmap(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string Filename,
                       [System.Runtime.InteropServices.InAttribute()]
                       ICImagingControlColorformats Colorformat);
    }

    /// <summary>
    /// Channel list interface. GetEnumerator and FindIndex are declared here with their DispIds
    /// because this interface lays out its own slots rather than inheriting IEnumerable's.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E0C")]
    public interface IInputChannels : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Returns the native index for DeviceName unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int FindIndex(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string DeviceName);
    }

    /// <summary>
    /// Container list interface with the same layout as IInputChannels: enumeration at DispId -4,
    /// then FindIndex at DispId 2.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E1E")]
    public interface IMediaStreamContainers : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int FindIndex(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string ContainerName);
    }

    /// <summary>
    /// Sink interface with a single Attach. FHidden only hides the member from type library
    /// browsers; managed callers can still call it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E18")]
    public interface IMediaStreamSink {

        /// <summary>
        /// pAttachTarget is a raw IntPtr passed without marshaling. The caller must keep whatever
        /// it points to valid for at least the duration of the call, because the runtime does not
        /// track it.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Attach(
                       [System.Runtime.InteropServices.InAttribute()]
                       System.IntPtr pAttachTarget);
    }

    /// <summary>
    /// Declares the same Attach member as IMediaStreamSink but has a different GUID, so a COM
    /// object answers the two interfaces separately. MediaStreamSinkClass implements both.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E17")]
    public interface IBaseSink {

        /// <summary>
        /// Same raw IntPtr contract as IMediaStreamSink.Attach. The pointer is neither checked nor
        /// pinned by the interop layer.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Attach(
                       [System.Runtime.InteropServices.InAttribute()]
                       System.IntPtr pAttachTarget);
    }

    /// <summary>
    /// Property interface derived from IVCDPropertyInterface. Update is redeclared with the same
    /// DispId 5 because a ComImport interface does not inherit its base's vtable slots.
    /// DefaultMember names InterfaceID as the member that reflection-based late binding uses when
    /// no member name is given.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("99B44940-BFE1-4083-ADA1-BE703F4B8E08")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Reflection.DefaultMemberAttribute("InterfaceID")]
    public interface IVCDAbsoluteValueProperty : IVCDPropertyInterface {

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new void Update();
    }

    /// <summary>
    /// Button-style property interface. It keeps Update at DispId 5 like its base and adds Push at
    /// DispId 11, declared after it so that Push follows Update in the vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Reflection.DefaultMemberAttribute("InterfaceID")]
    [System.Runtime.InteropServices.GuidAttribute("99B44940-BFE1-4083-ADA1-BE703F4B8E05")]
    public interface IVCDButtonProperty : IVCDPropertyInterface {
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new void Update();

        /// <summary>
        /// Push takes no arguments and returns nothing; all of its effect happens in native code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Push();
    }

    /// <summary>
    /// Derives from IVCDRangeProperty, yet still redeclares Update. Each level of a ComImport
    /// hierarchy must declare every slot itself, even when the parent has already redeclared it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44940-BFE1-4083-ADA1-BE703F4B8E06")]
    [System.Reflection.DefaultMemberAttribute("InterfaceID")]
    public interface IVCDMapStringsProperty : IVCDRangeProperty {
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new void Update();
    }

    /// <summary>
    /// One element of a property item. It enumerates its contents and can look up a
    /// VCDPropertyInterface by an InterfaceID string.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44938-BFE1-4083-ADA1-BE703F4B8E03")]
    public interface IVCDPropertyElement : System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The native interface pointer is wrapped in a runtime callable wrapper typed as
        /// VCDPropertyInterface, and a failing HRESULT is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VCDPropertyInterface FindInterface(
                                            [System.Runtime.InteropServices.InAttribute()]
                                            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                            string InterfaceID);
        
        /// <summary>
        /// Update here uses DispId 7, unlike the 5 used by the property interfaces. DispIds are
        /// scoped to each interface and must be copied from each declaration, not assumed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void Update();
    }

    /// <summary>
    /// Collection of property elements with enumeration and two lookups: FindElement takes an
    /// ElementID, and FindInterface takes a path.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44938-BFE1-4083-ADA1-BE703F4B8E02")]
    public interface IVCDPropertyElements : System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VCDPropertyElement FindElement(
                                        [System.Runtime.InteropServices.InAttribute()]
                                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                        string ElementID);
        
        /// <summary>
        /// Takes an InterfacePath string, the same parameter shape as
        /// IVCDPropertyItems.FindInterface, not the plain id that IVCDPropertyElement.FindInterface
        /// takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VCDPropertyInterface FindInterface(
                                            [System.Runtime.InteropServices.InAttribute()]
                                            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                            string InterfacePath);
    }

    /// <summary>
    /// Root of the property interface family. Each interface here that derives from it, directly or
    /// through IVCDRangeProperty, redeclares Update with this same DispId 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44938-BFE1-4083-ADA1-BE703F4B8E05")]
    [System.Reflection.DefaultMemberAttribute("InterfaceID")]
    public interface IVCDPropertyInterface {
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Update();
    }

    /// <summary>
    /// A single property item. DefaultMember names Name for late-bound access. Save and Load are
    /// hidden from type library browsers but remain callable from managed code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44938-BFE1-4083-ADA1-BE703F4B8E01")]
    [System.Reflection.DefaultMemberAttribute("Name")]
    public interface IVCDPropertyItem {
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Update();
        
        /// <summary>
        /// pXmlStr is a ref BSTR with no In attribute. The marshaler sends the current string in
        /// and copies whatever string the native side leaves there back into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Save(
                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pXmlStr);
        
        /// <summary>
        /// dataStr is a by-value string, which defaults to the in-only direction, so it behaves
        /// like the BSTR parameters explicitly marked In.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void Load(
                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string dataStr);
    }

    /// <summary>
    /// Root of the property tree. Besides enumeration, it saves and loads the collection as a
    /// string and finds items by id, and elements and interfaces by path.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44938-BFE1-4083-ADA1-BE703F4B8E00")]
    public interface IVCDPropertyItems : System.Collections.IEnumerable {
        
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add is hidden and receives a VCDPropertyItem as a COM interface pointer. The managed
        /// wrapper passed in is unwrapped to its native object for the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void Add(
                  [System.Runtime.InteropServices.InAttribute()]
                  [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
                  VCDPropertyItem pItem);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void Update();
        
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaler frees the native
        /// copy. Load takes a string back in through the same BSTR marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Save();
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void Load(
                   [System.Runtime.InteropServices.InAttribute()]
                   [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                   string LoadString);

        /// <summary>
        /// ItemName is sent as a BSTR. The bool result is marshaled as VARIANT_BOOL, the default
        /// for bool on COM interface methods. SpecialName marks the method as an accessor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool get_Supported(
                            [System.Runtime.InteropServices.InAttribute()]
                            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                            string ItemName);

        /// <summary>
        /// FindItem takes an ItemID, while the next two lookups take path strings. All three return
        /// interface pointers wrapped as managed interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VCDPropertyItem FindItem(
                                  [System.Runtime.InteropServices.InAttribute()]
                                  [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                  string ItemID);
        
        /// <summary>
        /// ElementPath is a path string, in contrast with the ElementID that
        /// IVCDPropertyElements.FindElement takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VCDPropertyElement FindElement(
                                        [System.Runtime.InteropServices.InAttribute()]
                                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                        string ElementPath);
        
        /// <summary>
        /// Resolves an InterfacePath from the root of the tree, so callers can skip the item and
        /// element steps.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VCDPropertyInterface FindInterface(
                                            [System.Runtime.InteropServices.InAttribute()]
                                            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                            string InterfacePath);
    }

    /// <summary>
    /// Range property interface. IVCDMapStringsProperty derives from it, and both redeclare Update
    /// at DispId 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44940-BFE1-4083-ADA1-BE703F4B8E03")]
    [System.Reflection.DefaultMemberAttribute("InterfaceID")]
    public interface IVCDRangeProperty : IVCDPropertyInterface {
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new void Update();
    }

    /// <summary>
    /// Switch property interface, laid out like IVCDAbsoluteValueProperty with only Update
    /// redeclared.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("99B44940-BFE1-4083-ADA1-BE703F4B8E04")]
    [System.Reflection.DefaultMemberAttribute("InterfaceID")]
    public interface IVCDSwitchProperty : IVCDPropertyInterface {
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        new void Update();
    }

    /// <summary>
    /// Video format list: enumeration at DispId -4, then FindIndex by VideoFormatString at DispId
    /// 2.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E04")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    public interface IVideoFormats : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// VideoFormatString is sent as a BSTR, and the native index is returned unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int FindIndex(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string VideoFormatString);
    }

    /// <summary>
    /// Video norm list with the same layout as IVideoFormats. Its FindIndex parameter is named
    /// DeviceName, as in IInputChannels.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E08")]
    public interface IVideoNorms : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Only the DispId and the parameter's position matter to COM, so the parameter name has no
        /// effect on the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int FindIndex(
                       [System.Runtime.InteropServices.InAttribute()]
                       [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
                       string DeviceName);
    }
    
    /// <summary>
    /// The only class here marked FCanCreate, so it can be created directly.
    /// ClassInterfaceType.None limits COM access to its interfaces. DefaultMember names SinkType
    /// for late-bound access.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Reflection.DefaultMemberAttribute("SinkType")]
    [System.Runtime.InteropServices.ComConversionLossAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E19")]
    public class MediaStreamSinkClass : IMediaStreamSink, MediaStreamSink, IBaseSink {

        /// <summary>
        /// Implements IMediaStreamSink.Attach. Being virtual extern, the call goes to the COM
        /// object's IMediaStreamSink slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Attach(
                       [System.Runtime.InteropServices.InAttribute()]
                       System.IntPtr pAttachTarget);

        /// <summary>
        /// The explicit implementation routes calls made through IBaseSink to that interface.
        /// Without it, the public Attach above would implicitly satisfy both interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void IBaseSink.Attach(
                       [System.Runtime.InteropServices.InAttribute()]
                       System.IntPtr pAttachTarget);
    }
    
    /// <summary>
    /// Shares IMediaStreamSink's GUID, so new MediaStreamSink() creates a MediaStreamSinkClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E0110BE7-EBF0-4612-B2F8-817194557E18")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(MediaStreamSinkClass))]
    public interface MediaStreamSink : IMediaStreamSink {
    }
}
