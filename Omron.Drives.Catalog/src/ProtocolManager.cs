/*
 * Maps an application type, a device type and a controller name to the protocol used to talk to
 * the device. Only the Trajexia application looks at the device type and controller; Inverter
 * always maps to CXDBL, and any other defined application maps to IpOrUsb. Within Trajexia, each
 * of the three device-type groups has its own table of controller names, and unmatched cases fall
 * back to a per-group default.
 */
using Omron.Common.DataModel;

namespace Omron.Drives.Catalog
{
    class ProtocolManager
    {
        /// <summary>
        /// Overload without an application; it always resolves as Trajexia.
        /// </summary>
        public static ProtocolType FindProtocol(int type, string controllerType)
        {
            return FindProtocol((int)ApplicationType.Trajexia, type, controllerType);
        }

        public static ProtocolType FindProtocol(int application, int type, string controllerType)
        {
            // An application value that ApplicationType does not define is also treated as
            // Trajexia rather than rejected.
            ApplicationType appType = ApplicationType.Trajexia;
            if (System.Enum.IsDefined(typeof(ApplicationType), application))
            {
                appType = (ApplicationType)application;
            }
            ProtocolType protocol = ProtocolType.IpOrUsb;
            switch (appType)
            {
                // Type and controllerType are ignored for Inverter.
                case ApplicationType.Inverter:
                    protocol = ProtocolType.CXDBL;
                    break;
                case ApplicationType.Trajexia:
                    protocol = FindTrajexiaProtocol(type, controllerType);
                    break;
                default:
                    protocol = ProtocolType.IpOrUsb;
                    break;
            }
            return protocol;
        }

        private static ProtocolType FindTrajexiaProtocol(int type, string controllerType)
        {
            // Device types outside the three handled groups keep this IpOrUsb result.
            ProtocolType protocol = ProtocolType.IpOrUsb;

            switch ((EnDeviceType)type)
            {
                case EnDeviceType.IPMotionController:
                    // Controller names are matched exactly and case-sensitively; a null or unknown
                    // name falls to the default branch. For example, IPMotionController with
                    // "ECT16" gives IpOrUsb_ECAT.
                    switch (controllerType)
                    {
                        case "ML04":
                        case "ML16":
                        case "ML64":
                            protocol = ProtocolType.IpOrUsb;
                            break;
                        case "ECT04":
                        case "ECT16":
                        case "ECT64":
                            protocol = ProtocolType.IpOrUsb_ECAT;
                            break;
                        // Plain "ML" is a separate case from ML04, ML16 and ML64 and maps to its
                        // own protocol.
                        case "ML":
                            protocol = ProtocolType.FQN4346_ETN_or_USB;
                            break;
                        case "KS02":
                            protocol = ProtocolType.InvalidLink;
                            break;
                        default:
                            protocol = ProtocolType.IpOrUsb;
                            break;
                    }
                    break;

                // Here an unknown controller defaults to R88D_or_Rsc_1, unlike the IpOrUsb default
                // of the previous group.
                case EnDeviceType.MMCE:
                    switch (controllerType)
                    {
                        case "ML04":
                        case "ML16":
                        case "ML64":
                            protocol = ProtocolType.R88D_or_Rsc_1;
                            break;
                        case "ML":
                            protocol = ProtocolType.ML1S_R88D_or_Rsc;
                            break;
                        case "ECT04":
                        case "ECT16":
                        case "ECT64":
                            protocol = ProtocolType.R88D_or_Rsc_ECAT;
                            break;
                        case "KS02":
                            protocol = ProtocolType.V1R88D_or_Rsc_ForKSR2U;
                            break;
                        default:
                            protocol = ProtocolType.R88D_or_Rsc_1;
                            break;
                    }
                    break;

                // MC and MECHATROLINK2 share one table that only recognises the ECT and
                // ML-numbered names; "ML", "KS02" and anything else yield InvalidLink.
                case EnDeviceType.MC:
                case EnDeviceType.MECHATROLINK2:
                    switch (controllerType)
                    {
                        case "ECT04":
                        case "ECT16":
                        case "ECT64":
                            protocol = ProtocolType.Rsc_R7D_Luna_ECAT;
                            break;
                        case "ML04":
                        case "ML16":
                        case "ML64":
                            protocol = ProtocolType.R7D_Luna;
                            break;
                        default:
                            protocol = ProtocolType.InvalidLink;
                            break;
                    }
                    break;
            }

            return protocol;
        }
    }
}
