namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// Holds the hardware variant for an ApsMiniPlus device and offers the static capability check
    /// for configuring the second output's function.
    /// </summary>
    public partial class FactoryData
    {
        /// <summary>
        /// Static and side-effect free: it does not read this instance's HardwareSubType, so
        /// callers must pass the variant and the firmware version themselves. The same pair of
        /// inputs always gives the same answer.
        /// </summary>
        public static bool Output2FunctionConfigurationAvailable(HardwareSubType hardwareSubType, uint firmwareVersion)
        {
            // The threshold is inclusive: firmwareVersion 1797 passes and 1796 does not. The
            // parameter is uint, so it cannot be negative, and 0 always falls through to false.
            // Firmware is checked before the variant, so older firmware is refused whatever the
            // hardware.
            if (firmwareVersion >= 1797)
            {
                // Whitelist of hardware variants: any HardwareSubType not named here gets false
                // even on firmware 1797 or later. A new variant only gains the feature once it is
                // added to this list. NotSet__ and Unknown__ are included, so a device whose
                // variant was never set or not recognised is still treated as capable once the
                // firmware check passes. The terms are plain equality tests joined by ||, so their
                // order does not change the result; evaluation stops at the first match.
                return (hardwareSubType == HardwareSubType.NotSet__) ||													   //NotSet (Default Firmware)
                        (hardwareSubType == HardwareSubType.Unknown__) ||												   //Unknown
                        (hardwareSubType == HardwareSubType.WGD46V24__) ||												   //WG-D-4-6-V24 (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46V24__IP) ||												   //WG-D-4-6-V24-IP (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46V24_XT_) ||												   //WG-D-4-6-V24-XT  (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46V24_XT_IP) ||											   //WG-D-4-6-V24-XT-IP  (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46V24_Lift_) ||											   //WG-D-4-6-V24-Lift (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46V24_Lift_IP) ||										   //WG-D-4-6-V24-Lift-IP (Default Firmware)
                        (hardwareSubType == HardwareSubType.RRF12__) ||													   //RR-F-1-2 (RR01) (Default Firmware)
                        (hardwareSubType == HardwareSubType.RRF12_BNC_) ||												   //RR-F-1-2-BNC  (Default Firmware) 
                        (hardwareSubType == HardwareSubType.IO22__) ||													   //IO-2-2  (Default Firmware)
                        (hardwareSubType == HardwareSubType.DEM31__) ||													   //DE-M-3-1  (Default Firmware)  
                        (hardwareSubType == HardwareSubType.DEM31__IP) ||												   //DE-M-3-1-IP  (Default Firmware)  
                        (hardwareSubType == HardwareSubType.RIF32__) ||													   //RI-F-3-2 (RI26) (Default Firmware)
                        (hardwareSubType == HardwareSubType.RIF32__IP) ||												   //RI-F-3-2-IP (RI26_IP) (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46__) ||													   //WG-D-4-6 (WG26) (Default Firmware)  
                        (hardwareSubType == HardwareSubType.WGD46__IP) ||												   //WG-D-4-6-IP (WG26_IP) (Default Firmware)  
                        (hardwareSubType == HardwareSubType.WGD46_XT_) ||												   //WG-D-4-6-XT  (Default Firmware) 
                        (hardwareSubType == HardwareSubType.WGD46_XT_IP) ||												   //WG-D-4-6-XT-IP  (Default Firmware) 
                        (hardwareSubType == HardwareSubType.WGD46_Lift_) ||												   //WG-D-4-6-Lift (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD46_Lift_IP) ||											   //WG-D-4-6-Lift-IP (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM53__) ||													   //RE-M-5-3 (PR53)  (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED53__) ||													   //RE-D-5-3 (PR53_DIGITAL)  (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REP53__) ||													   //RE-P-5-3 (PR53_PARAMETRIC)  (Default Firmware)  
                        (hardwareSubType == HardwareSubType.REM54__) ||													   //RE-M-5-4 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM55_GR_) ||												   //RE-M-5-5-GR (SW,  Default Firmware)
                        (hardwareSubType == HardwareSubType.REM55_GH_) ||												   //RE-M-5-5-GH (SM,  Default Firmware)
                        (hardwareSubType == HardwareSubType.REM56__) ||													   //RE-M-5-6  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM56_E_) ||												   //RE-M-5-6-E  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM56_BTS_) ||												   //RE-M-5-6-B-T-S (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM56_BTW_) ||												   //RE-M-5-6-B-T-W (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM57__) ||													   //RE-M-5-7 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM57_U_) ||												   //RE-M-5-7-U (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REM57_L_) ||												   //RE-M-5-7-L (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REM58__) ||													   //RE-M-5-8 (PR58)  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM58_SferAN_) ||											   //RE-M-5-8-SferA-N (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM58_SferUN_) ||											   //RE-M-5-8-SferU-N (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM58_SferON_) ||											   //RE-M-5-8-SferO-N (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM59__) ||													   //RE-M-5-9 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM63_BK_) ||												   //RE-M-6-3-BK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM63_GR_) ||												   //RE-M-6-3-GR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM64_BK_) ||												   //RE-M-6-4-BK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM64_GR_) ||												   //RE-M-6-4-GR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM65_BK_) ||												   //RE-M-6-5-BK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM65_GR_) ||												   //RE-M-6-5-GR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM66_BK_) ||												   //RE-M-6-6-BK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM66_GR_) ||												   //RE-M-6-6-GR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM67__) ||													   //RE-M-6-7 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM73__) ||													   //RE-M-7-3 (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED73__) ||													   //RE-D-7-3 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP73__) ||													   //RE-P-7-3 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM76__) ||													   //RE-M-7-6 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM76_E_) ||												   //RE-M-7-6-E (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM76_BTS_) ||												   //RE-M-7-6-B-T-S (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM76_BTW_) ||												   //RE-M-7-6-B-T-W (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM76_SintSI_) ||											   //RE-M-7-6-SintSI (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM76_LK_) ||												   //RE-M-7-6-Le-K (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_EISGRP_xxxxx) ||									   //RE-M-7-7MF-EI-SG-R-P-xxxxx (REM-7-7 MF, 4 digits, SilentGate (2 relay, output relé static ),  Reader )  (Default Firmware)     
                        (hardwareSubType == HardwareSubType.REM77MF_NOPBKP_xxxxx) ||									   //RE-M-7-7MF-N-O-P-B-KP-xxxxx (REM-7-7 MF, 5 digits,BKP,   (Default Firmware) (Default Firmware)    
                        (hardwareSubType == HardwareSubType.REM77MF_NIPBKP_xxxxx) ||									   //RE-M-7-7MF-N-I-P-B-KP-xxxxx (REM-7-7 MF, 5 digits, BKP, PULL  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xxxxx) ||									   //RE-M-7-7MF-N-O-G-B-KP-xxxxx (REM-7-7 MF, 5 digits, BKP, LOCK, (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIGBKP_xxxxx) ||									   //RE-M-7-7MF-N-I-G-B-KP-xxxxx (REM-7-7 MF, 5 digits, BKP, LOCK, PULL (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REB77MF_NOGBKP_xxxxx) ||									   //RE-B-7-7MF-N-O-G-B-KP-xxxxx (REB-7-7 MF, 5 digits, BKP, LOCK, Enclosure(Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOPBKP_xxxxx) ||										   //RE-M-7-7-N-O-P-B-KP-xxxxx (REM-7-7, HID, 5 digits, BKP, OC  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIPBKP_xxxxx) ||										   //RE-M-7-7-N-I-P-B-KP-xxxxx (REM-7-7, HID, 5 digits, BKP, OC, PULL  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOGBKP_xxxxx) ||										   //RE-M-7-7-N-O-G-B-KP-xxxxx (REM-7-7, HID, 5 digits, BKP, OC, LOCK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIGBKP_xxxxx) ||										   //RE-M-7-7-N-I-G-B-KP-xxxxx (REM-7-7, HID, 5 digits, BKP, OC,LOCK,PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xxxxx) ||									   //RE-P-7-7MF-N-I-G-B-KP-xxxxx (REP-7-7 MF, 5 digits, BKP,LOCK, PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xxxxx) ||									   //RE-D-7-7MF-N-I-G-B-KP-xxxxx (RED-7-7 MF, 5 digits, BKP,LOCK, PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOPBKP_xWxxx) ||									   //RE-M-7-7MF-N-O-P-B-KP-xWxxx + Relay (REM-7-7 MF, 5 digits,BKP,OC, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIPBKP_xWxxx) ||									   //RE-M-7-7MF-N-I-P-B-KP-xWxxx + Relay (REM-7-7 MF, 5 digits,BKP,OC,PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xWxxx) ||									   //RE-M-7-7MF-N-O-G-B-KP-xWxxx + Relay (REM-7-7 MF, 5 digits, BKP,OC, LOCK, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIGBKP_xWxxx) ||									   //RE-M-7-7MF-N-I-G-B-KP-xWxxx + Relay (REM-7-7 MF, 5 digits, BKP,OC, LOCK, PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOGBKP_xWBxx) ||									   //RE-M-7-7MF-N-O-G-B-KP-xWBxx + Relay + Button (REM-7-7 MF, 5 digits, BKP, OC, LOCK, with Relay and Push Button (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOPBKP_xWxxx) ||										   //RE-M-7-7-N-O-P-B-KP-xWxxx + Relay (REM-7-7, HID, 5 digits, BKP, OC, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIPBKP_xWxxx) ||										   //RE-M-7-7-N-I-P-B-KP-xWxxx + Relay (REM-7-7, HID, 5 digits, BKP, OC, PULL, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOGBKP_xWxxx) ||										   //RE-M-7-7-N-O-G-B-KP-xWxxx + Relay (REM-7-7, HID, 5 digits, BKP, OC, LOCK, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIGBKP_xWxxx) ||										   //RE-M-7-7-N-I-G-B-KP-xWxxx + Relay (REM-7-7, HID, 5 digits, BKP, OC, LOCK, PULL, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP77MF_NIGBKP_xWxxx) ||									   //RE-P-7-7MF-N-I-G-B-KP-xWxxx + Relay (REP-7-7 MF, 5 digits, BKP,LOCK, PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED77MF_NIGBKP_xWxxx) ||									   //RE-D-7-7MF-N-I-G-B-KP-xWxxx + Relay (RED-7-7 MF, 5 digits, BKP,LOCK, PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_EISGRP_xxxxx) ||									   //RE-M-7-7EM-EI-SG-R-P-xxxxx (REM-7-7 EM, 4 digits, SilentGate (2 relay, output relé statics ), Reader (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_EISGRP_xxxxx) ||										   //RE-M-7-7-EI-SG-R-P-xxxxx (REM-7-7, HID, 4 digits, SilentGate (2 relay, output relé statics ), Reader (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_EISGRT_xxxxx) ||									   //RE-M-7-7MF-EI-SG-R-T-xxxxx (REM-7-7 MF, 4 digits, SilentGate (2 relay, output transistors ), Reader (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOPBKT_xxxxx) ||									   //RE-M-7-7MF-N-O-P-B-KT-xxxxx (REM-7-7 MF, 5 digits,BKT,NC (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIPBKT_xxxxx) ||									   //RE-M-7-7MF-N-I-P-B-KT-xxxxx (REM-7-7 MF, 5 digits,BKT,NC,PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xxxxx) ||									   //RE-M-7-7MF-N-O-G-B-KT-xxxxx (REM-7-7 MF, 5 digits, BKT,NC, LOCK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIGBKT_xxxxx) ||									   //RE-M-7-7MF-N-I-G-B-KT-xxxxx (REM-7-7 MF, 5 digits, BKT,NC, LOCK, PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REB77MF_NOGBKT_xxxxx) ||									   //RE-B-7-7MF-N-O-G-B-KT-xxxxx (REB-7-7 MF, 5 digits, BKT,NC, LOCK, Enclosure(Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOPBKT_xxxxx) ||										   //RE-M-7-7-N-O-P-B-KT-xxxxx (REM-7-7, HID, 5 digits, BKT,NC (Default Firmware)   
                        (hardwareSubType == HardwareSubType.REM77_NIPBKT_xxxxx) ||										   //RE-M-7-7-N-I-P-B-KT-xxxxx (REM-7-7, HID, 5 digits, BKT,NC,PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOGBKT_xxxxx) ||										   //RE-M-7-7-N-O-G-B-KT-xxxxx (REM-7-7, HID, 5 digits, BKT,NC,LOCK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIGBKT_xxxxx) ||										   //RE-M-7-7-N-I-G-B-KT-xxxxx (REM-7-7, HID, 5 digits, BKT, NC, LOCK, PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xxxxx) ||									   //RE-P-7-7MF-N-I-G-B-KT-xxxxx (REP-7-7 MF, 5 digits, BKT, NC,LOCK, PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xxxxx) ||									   //RE-D-7-7MF-N-I-G-B-KT-xxxxx (RED-7-7 MF, 5 digits, BKT, NC, LOCK, PULL (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOPBKT_xWxxx) ||									   //RE-M-7-7MF-N-O-P-B-KT-xWxxx + Relay (REM-7-7 MF, 5 digits,BKT,NC, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIPBKT_xWxxx) ||									   //RE-M-7-7MF-N-I-P-B-KT-xWxxx + Relay (REM-7-7 MF, 5 digits,BKT,NC,PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xWxxx) ||									   //RE-M-7-7MF-N-O-G-B-KT-xWxxx + Relay (REM-7-7 MF, 5 digits, BKT,NC, LOCK, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NIGBKT_xWxxx) ||									   //RE-M-7-7MF-N-I-G-B-KT-xWxxx + Relay (REM-7-7 MF, 5 digits, BKT,NC, LOCK, PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_NOGBKT_xWBxx) ||									   //RE-M-7-7MF-N-O-G-B-KT-xWBxx + Relay + Button (REM-7-7 MF, 5 digits, BKT,NC, LOCK, with Relay and Push Button (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOPBKT_xWxxx) ||										   //RE-M-7-7-N-O-P-B-KT-xWxxx + Relay (REM-7-7, HID, 5 digits, BKT,NC, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIPBKT_xWxxx) ||										   //RE-M-7-7-N-I-P-B-KT-xWxxx + Relay (REM-7-7, HID, 5 digits, BKT,NC,PULL, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NOGBKT_xWxxx) ||										   //RE-M-7-7-N-O-G-B-KT-xWxxx + Relay (REM-7-7, HID, 5 digits, BKT,NC, LOCK, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_NIGBKT_xWxxx) ||										   //RE-M-7-7-N-I-G-B-KT-xWxxx + Relay (REM-7-7, HID, 5 digits, BKT,NC, LOCK, PULL, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP77MF_NIGBKT_xWxxx) ||									   //RE-P-7-7MF-N-I-G-B-KT-xWxxx + Relay (REP-7-7 MF, 5 digits, BKT,NC,LOCK, PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED77MF_NIGBKT_xWxxx) ||									   //RE-D-7-7MF-N-I-G-B-KT-xWxxx + Relay (RED-7-7 MF, 5 digits, BKT,NC,LOCK, PULL, with Relay (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_EISGRT_xxxxx) ||									   //RE-M-7-7EM-EI-SG-R-T-xxxxx (REM-7-7 EM, 4 digits, SilentGate (2 relay, output transistors ), Reader (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_EISGRT_xxxxx) ||										   //RE-M-7-7-EI-SG-R-T-xxxxx (REM-7-7, HID, 4 digits, SilentGate (2 relay, output transistors ), Reader  (Default Firmware)            
                        (hardwareSubType == HardwareSubType.REM77MF_EOGBKP_xxxxx) ||									   //RE-M-7-7MF-E-O-G-B-KP-xxxxx (REM-7-7 MF, 5 digits, EO transistor bkp, LOCK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_EOGBKT_xxxxx) ||									   //RE-M-7-7MF-E-O-G-B-KT-xxxxx (REM-7-7 MF, 5 digits, EO transistor bkt, LOCK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_EOPBKP_xxxxx) ||									   //RE-M-7-7MF-E-O-P-B-KP-xxxxx (REM-7-7 MF, 5 digits, EO transistor bkp  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_EOPBKT_xxxxx) ||									   //RE-M-7-7MF-E-O-P-B-KT-xxxxx (REM-7-7 MF, 5 digits, EO transistor bkt  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_EOGBKP_xxxxx) ||										   //RE-M-7-7-E-O-G-B-KP-xxxxx (REM-7-7, HID, 5 digits, EO transistor bkp, LOCK   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_EOGBKT_xxxxx) ||										   //RE-M-7-7-E-O-G-B-KT-xxxxx (REM-7-7, HID, 5 digits, EO transistor bkt, LOCK   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_EOPBKP_xxxxx) ||										   //RE-M-7-7-E-O-P-B-KP-xxxxx (REM-7-7, HID, 5 digits, EO transistor bkp   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_EOPBKT_xxxxx) ||										   //RE-M-7-7-E-O-P-B-KT-xxxxx (REM-7-7, HID, 5 digits, EO transistor bkt   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_EOGBKP_xxxxx) ||									   //RE-M-7-7EM-E-O-G-B-KP-xxxxx (REM-7-7 EM, 5 digits, EO transistor bkp, LOCK   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_EOGBKT_xxxxx) ||									   //RE-M-7-7EM-E-O-G-B-KT-xxxxx (REM-7-7 EM, 5 digits, EO transistor bkt, LOCK   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_EOPBKP_xxxxx) ||									   //RE-M-7-7EM-E-O-P-B-KP-xxxxx (REM-7-7 EM, 5 digits, EO transistor bkp   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_EOPBKT_xxxxx) ||									   //RE-M-7-7EM-E-O-P-B-KT-xxxxx (REM-7-7 EM, 5 digits, EO transistor bkt   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_FISGRT_xxxxx) ||										   //RE-M-7-7-F-I-SG-R-T-xxxxx (REM-7-7 HID, 4 digits, SilentGate (1 relay,output transistors ), Reader  (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REM77EM_FISGRT_xxxxx) ||									   //RE-M-7-7EM-F-I-SG-R-T-xxxxx (REM-7-7 EM, 4 digits, SilentGate (1 relay,output transistors ), Reader   (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REM77MF_FISGRT_xxxxx) ||									   //RE-M-7-7MF-F-I-SG-R-T-xxxxx (REM-7-7 MF, 4 digits, SilentGate (1 relay, output transistors ), Reader  (Default Firmware)  
                        (hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xxxxx) ||									   //RE-P-7-7MF-N-O-G-B-KT-xxxxx (REP-7-7 MF, 5 digits,bkt, LOCK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP77MF_NOGBKT_xWxxx) ||									   //RE-P-7-7MF-N-O-G-B-KT-xWxxx + Relay (REP-7-7 MF, 5 digits,BKT,LOCK, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xxxxx) ||									   //RE-D-7-7MF-N-O-G-B-KT-xxxxx (RED-7-7 MF, 5 digits,BKT,LOCK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.RED77MF_NOGBKT_xWxxx) ||									   //RE-D-7-7MF-N-O-G-B-KT-xWxxx + Relay (RED-7-7 MF, 5 digits,BKT,LOCK, with Relay  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_NIGBKT_xxxxx) ||									   //RE-M-7-7EM-N-I-G-B-KT-xxxxx (REM-7-7 EM, 5 digits,BKT,NO,LOCK,PULL  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_LIGBKT_xxxxx) ||										   //RE-M-7-7-L-I-G-B-KT-xxxxx  (REM-7-7, HID, 5 digits,BKT,lower case zero   (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_LIGBKT_xxxxx) ||									   //RE-M-7-7EM-L-I-G-B-KT-xxxxx  (REM-7-7 EM, 5 digits,BKT,NO,LOCK,PULL,lower case zero  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_LIGBKT_xxxxx) ||									   //RE-M-7-7MF-L-I-G-B-KT-xxxxx  (REM-7-7 MF, 5 digits,BKT,NO,LOCK,PULL,lower case zero  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77_LOGBKT_xxxxx) ||										   //RE-M-7-7-L-O-G-B-KT-xxxxx  (REM-7-7, HID, 5 digits,BKT,lower case zero,NO,LOCK    (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77EM_LOGBKT_xxxxx) ||									   //RE-M-7-7EM-L-O-G-B-KT-xxxxx  (REM-7-7 EM, 5 digits,BKT,lower case zero,NO,LOCK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM77MF_LOGBKT_xxxxx) ||									   //RE-M-7-7MF-L-O-G-B-KT-xxxxx  (REM-7-7 MF, 5 digits,BKT,lower case zero,NO,LOCK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP78__) ||													   //RE-P-7-8 Wiegand (default SDK)
                        (hardwareSubType == HardwareSubType.REP78_X_) ||												   //RE-P-7-8-X (default SDK)    
                        (hardwareSubType == HardwareSubType.REP78_E_) ||												   //RE-P-7-8-E (default SDK)
                        (hardwareSubType == HardwareSubType.REP78_R_) ||												   //RE-P-7-8-R (default SDK)
                        (hardwareSubType == HardwareSubType.REM79__) ||													   //RE-M-7-9 (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80_ThanGH_) ||											   //RE-M-8-0-Than-G-H (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80_LithGH_) ||											   //RE-M-8-0-Lith-G-H (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80_TargGR_) ||											   //RE-M-8-0-Targ-G-R (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80_TargGH_) ||											   //RE-M-8-0-Targ-G-H (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80_SmylTR_) ||											   //RE-M-8-0-Smyl-T-R (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80_AgorGR_) ||											   //RE-M-8-0-Agor-G-R (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM81_MTM_) ||												   //RE-M-8-1-MTM (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM81_MTMVR_) ||											   //RE-M-8-1-MTMVR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_MTM_) ||											   //RE-M-8-2MF-MTM (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_MTMVR_) ||											   //RE-M-8-2MF-MTMVR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_HIK_) ||											   //RE-M-8-2MF-HIK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_PRF_) ||											   //RE-M-8-2MF-PRF (Default Firmware)
                        (hardwareSubType == HardwareSubType.WGD82_DISGRT_xxxxx) ||										   //WG-D-8-2-DI-SG-R-T-xxxxx  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82_MTM_) ||												   //RE-M-8-2-MTM (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82_MTMVR_) ||											   //RE-M-8-2-MTMVR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82_HIK_) ||												   //RE-M-8-2-HIK (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82_PRF_) ||												   //RE-M-8-2-PRF (Default Firmware)   
                        (hardwareSubType == HardwareSubType.REP82_MTM_) ||												   //RE-P-8-2-MTM (Default Firmware)  
                        (hardwareSubType == HardwareSubType.REM82MF__) ||												   //RE-M-8-2MF (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82_UNIa_) ||												   //RE-M-8-2-UNIa (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82_TeslaVR_VIS) ||										   //RE-M-8-2-TeslaVR_VIS	 (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82_TeslaVR_) ||											   //RE-M-8-2-TeslaVR (Default Firmware)
                        (hardwareSubType == HardwareSubType.MXDoorControlSingle) ||										   //MX-Door-Control-Single (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_UNIa_) ||											   //RE-M-8-2MF-UNIa (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82_UNIb_) ||												   //RE-M-8-2-UNIb  (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82MF_UNIb_) ||											   //RE-M-8-2MF-UNIb ( Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82_UNIb_ABB) ||											   //RE-M-8-2-UNIb-ABB	 (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82MF_UNIb_ABB) ||										   //RE-M-8-2MF-UNIb-ABB	 (Default Firmware)                                 
                        (hardwareSubType == HardwareSubType.REM82EM_UNIb_ABB) ||										   //RE-M-8-2EM-UNIb-ABB	 (Default Firmware)                                
                        (hardwareSubType == HardwareSubType.REM82EM_HIK_) ||											   //RE-M-8-2EM-HIK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82EM_MTM_) ||											   //RE-M-8-2EM-MTM  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82EM_MTMVR_) ||											   //RE-M-8-2EM-MTMVR (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_NOGBKP_) ||											   //RE-M-8-2MF-NOGBKP
                        (hardwareSubType == HardwareSubType.REM82EM_NOGBKP_) ||											   //RE-M-8-2EM-NOGBKP
                        (hardwareSubType == HardwareSubType.REM82_NOGBKP_) ||											   //RE-M-8-2-NOGBKP
                        (hardwareSubType == HardwareSubType.REM82EM_UNIa_) ||											   //RE-M-8-2EM-UNIa 
                        (hardwareSubType == HardwareSubType.REM82EM_UNIb_) ||											   //RE-M-8-2EM-UNIb 
                        (hardwareSubType == HardwareSubType.REM82_NIGBKP_) ||											   //RE-M-8-2-NIGBKP
                        (hardwareSubType == HardwareSubType.REM82EM_NIGBKP_) ||											   //RE-M-8-2EM-NIGBKP
                        (hardwareSubType == HardwareSubType.REM82MF_NIGBKP_) ||											   //RE-M-8-2MF-NIGBKP
                        (hardwareSubType == HardwareSubType.REM82_UNIb_ComelitUltra) ||									   //RE-M-8-2-UNIb-ComelitUltra (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82EM_UNIb_ComelitUltra) ||								   //RE-M-8-2EM-UNIb-ComelitUltra (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_UNIb_ComelitUltra) ||								   //RE-M-8-2MF-UNIb-ComelitUltra (Default Firmware)     
                        (hardwareSubType == HardwareSubType.REP82MF_MTM_) ||			                                   //RE-P-8-2MF-MTM (Default Firmware)
                        (hardwareSubType == HardwareSubType.REP82EM_MTM_) ||											   //RE-P-8-2EM-MTM (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_NOGWHP_) ||                                            //RE-M-8-2MF-NOGWHP (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82EM_NOGWHP_) ||                                            //RE-M-8-2EM-NOGWHP (Default Firmware)
						(hardwareSubType == HardwareSubType.REM82_NOGWHP_) ||											   //RE-M-8-2-NOGWHP (Default Firmware)
						(hardwareSubType == HardwareSubType.REM82_NIGWHP_) ||                                              //RE-M-8-2-NIGWHP (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82EM_NIGWHP_) ||                                            //RE-M-8-2EM-NIGWHP (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM82MF_NIGWHP_) ||                                            //RE-M-8-2MF-NIGWHP (Default Firmware)
                        (hardwareSubType == HardwareSubType.ABA46__) ||													   //AB-A-4-6 (AB26) (Default Firmware)   
                        (hardwareSubType == HardwareSubType.ABA46__IP) ||												   //AB-A-4-6-IP (AB26_IP) (Default Firmware)   
                        (hardwareSubType == HardwareSubType.ABA46_XT_) ||												   //AB-A-4-6-XT (Default Firmware) 
                        (hardwareSubType == HardwareSubType.ABA46_XT_IP) ||												   //AB-A-4-6-XT-IP (Default Firmware) 
                        (hardwareSubType == HardwareSubType.ABA46_Lift_) ||												   //AB-A-4-6-Lift (Default Firmware) 
                        (hardwareSubType == HardwareSubType.ABA46_Lift_IP) ||											   //AB-A-4-6-Lift-IP (Default Firmware) 
                        (hardwareSubType == HardwareSubType.REM58MF__) ||												   //RE-M-5-8-MF (Default Firmware)
                        (hardwareSubType == HardwareSubType.REF163__) ||												   //RE-F-1-6-3  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM66MF_BK_) ||												   //RE-M-6-6-MF-BK  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM66MF_GR_) ||												   //RE-M-6-6-MF-GR  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM67MF__) ||												   //RE-M-6-7-MF  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80MF_ThanGH_) ||											   //RE-M-8-0MF-Than-G-H  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80MF_LithGH_) ||											   //RE-M-8-0MF-Lith-G-H  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80MF_TargGR_) ||											   //RE-M-8-0MF-Targ-G-R  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80MF_TargGH_) ||											   //RE-M-8-0MF-Targ-G-H  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80MF_SmylTR_) ||											   //RE-M-8-0MF-Smyl-T-R  (Default Firmware)
                        (hardwareSubType == HardwareSubType.REM80MF_AgorGR_) ||											   //RE-M-8-0MF-Agor-G-R  (Default Firmware)
                        (hardwareSubType == HardwareSubType.CON211__USB) ||												   //CO-N-2-1-USB  (Default Firmware)
                        (hardwareSubType == HardwareSubType.KER222__) ||												   //KE-R-2-2  (Default Firmware)
                        (hardwareSubType == HardwareSubType.KEY222__) ||												   //KE-Y-2-2  (Default Firmware)
                        (hardwareSubType == HardwareSubType.RIF232_GP_) ||												   //RI-F-2-3-2-G-P (Default Firmware
                        (hardwareSubType == HardwareSubType.RIF232_IB_) ||												   //RI-F-2-3-2-I-B (Default Firmware
                        (hardwareSubType == HardwareSubType.RIF232_BCE13_) ||											   //RI-F-2-3-2-BC-E13-xxxxx (Default Firmware	
                        (hardwareSubType == HardwareSubType.RIF232_BCI8_) ||											   //RI-F-2-3-2-BC-I8-xxxxx (Default Firmware
                        (hardwareSubType == HardwareSubType.ABA46V24__) ||												   //AB-A-4-6-V24 (AB26-V24) (Default Firmware
                        (hardwareSubType == HardwareSubType.ABA46V24__IP) ||											   //AB-A-4-6-V24-IP (AB26-V24_IP) (Default Firmware
                        (hardwareSubType == HardwareSubType.ABA46V24_XT_) ||											   //AB-A-4-6-V24-XT (Default Firmware
                        (hardwareSubType == HardwareSubType.ABA46V24_XT_IP) ||											   //AB-A-4-6-V24-XT-IP (Default Firmware
                        (hardwareSubType == HardwareSubType.ABA46V24_Lift_) ||											   //AB-A-4-6-V24-Lift	 (Default Firmware
                        (hardwareSubType == HardwareSubType.ABA46V24_Lift_IP) ||										   //AB-A-4-6-V24-Lift-IP (Default Firmware
                        (hardwareSubType == HardwareSubType.TESTER_KER222_);
            }

            // Reached only when firmwareVersion is below 1797. Below that version no variant,
            // including NotSet__ and Unknown__, is reported as capable.
            return false;
        }
    }
}
