/*
 * Declares the COM interface that hosted components receive from the application; its only member,
 * the default one, returns the application's component collection.
 */
namespace torneTec.XDeskFrameLib2
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, DefaultMember("Components"), Guid("F7C2697E-FA5B-4050-AEDE-C46AD5187F67")]
    public interface _Application
    {
        Components Components
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
