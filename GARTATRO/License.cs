/*
 * Holds the state of a product licence: status, edition, expiry, asset, scan-server and agent
 * counts, and order details. From these it derives display text, an update-check reference and an
 * asset limit. The parameterless constructor calls Refresh. TestLicense passes the key and the
 * backing fields to an external routine through an object array, then copies the array's values
 * back into the fields, so the properties return whatever that routine wrote. The bool constructor
 * skips all of this and fixes the state to an invalid free licence.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GARTATRO
{
    public class License
    {
        private int _AgentLicenseError;

        private bool _AgentTrial;

        private DateTime _AgentTrialValidTo;

        private int _Assets;

        private int _LicensedAgents;

        /// <summary>
        /// Created empty up front so LicensedAgentsData never returns null, even if nothing fills
        /// the table.
        /// </summary>
        private DataTable _LicensedAgentsData = new DataTable();

        private string _Orderedby = "";

        private string _OrderReference = "";

        private int _Scanservers;

        private LicenseStatus _Status;

        private int _ValidDays;

        private DateTime _Validto = new DateTime(2000, 1, 1); // no key: the free version, which doesn't expire (the licence page reads this date so)

        /// <summary>
        /// Because Refresh runs here, creating a License invokes the external routine, and any
        /// exception from it propagates out of the constructor.
        /// </summary>
        public License()
        {
            Refresh();
        }

        /// <summary>
        /// The flag's value is never read. This overload sets InvalidKey and Freeware without
        /// calling Refresh, leaving counts and the other dates at their defaults and _Validto at
        /// its initial value.
        /// </summary>
        public License(bool test)
        {
            this._Status = LicenseStatus.InvalidKey;
            this._Edition = LicenseType.Freeware;
        }

        public int Assets
        {
            get
            {
                return this._Assets;
            }
        }

        public int Scanservers
        {
            get
            {
                return this._Scanservers;
            }
        }

        public int AgentLicenseError
        {
            get
            {
                return this._AgentLicenseError;
            }
        }
        public int LicensedAgents
        {
            get
            {
                return this._LicensedAgents;
            }
        }

        public bool AgentTrial
        {
            get
            {
                return this._AgentTrial;
            }
        }

        public DateTime AgentTrialValidTo
        {
            get
            {
                return this._AgentTrialValidTo;
            }
        }

        public DataTable LicensedAgentsData
        {
            get
            {
                return this._LicensedAgentsData;
            }
        }

        public int ValidDays
        {
            get
            {
                return this._ValidDays;
            }
        }

        public string Orderedby
        {
            get
            {
                return this._Orderedby;
            }
        }

        public string OrderReference
        {
            get
            {
                return this._OrderReference;
            }
        }

        /// <summary>
        /// A non-empty order reference wins, except that "Trial" is replaced by the trimmed orderer
        /// when one is present; a reference "Trial" with orderer " X " gives "X". With no
        /// reference, the Freeware edition gives "Freeware" and every other edition gives
        /// "InstTrial".
        /// </summary>
        public string UpdateCheckOrderReference
        {
            get
            {
                if ((!string.IsNullOrEmpty(this._OrderReference)))
                {
                    if (this._OrderReference == "Trial")
                    {
                        if ((!string.IsNullOrEmpty(this._Orderedby)))
                        {
                            return this._Orderedby.Trim();
                        }
                    }
                    return this._OrderReference.Trim();
                }

                if ((this._Edition == LicenseType.Freeware))
                {
                    return "Freeware";
                }

                return "InstTrial";
            }
        }

        public LicenseStatus Status
        {
            get
            {
                return this._Status;
            }
        }

        public DateTime Validto
        {
            get
            {
                return this._Validto;
            }
        }

        private LicenseType _Edition;
        public LicenseType Edition { get { return _Edition; } set { _Edition = value; } }

        /// <summary>
        /// Any edition not listed falls back to "Freeware".
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (Edition)
                {

                    case LicenseType.Freeware: return "Free version - up to 100 assets";
                    case LicenseType.Trial: return "Free version - unlimited use up to 100 assets";
                    case LicenseType.Standard: return "Standard - up to 500 assets";
                    case LicenseType.Professional: return "Professional - up to 1000 assets";
                    case LicenseType.Premium: return "Premium - unlimited assets";
                    case LicenseType.Enterprise: return "Enterprise - unlimited assets";
                    case LicenseType.Consultant: return "Consultant - personal license";
                    case LicenseType.NetworkSupport: return "Support Company";
                    case LicenseType.Ultimate: return "Ultimate";
                    case LicenseType.Corporate: return "Corporate - unlimited assets";
                    default: return "Freeware";
                }
            }
        }

        /// <summary>
        /// True only for the Freeware and Trial editions.
        /// </summary>
        public bool FreeOrTrial
        {
            get
            {
                if (Edition == LicenseType.Freeware || Edition == LicenseType.Trial) return true;
                return false;
            }
        }


        /// <summary>
        /// Passes the key along with refs to this instance's backing fields, so the call overwrites
        /// status, edition, validity, order details, asset and scan-server counts and agent trial
        /// data in place. _AgentLicenseError, _LicensedAgents and the agents table are not touched
        /// here.
        /// </summary>
        public void TestLicense(string licensekey)
        {
            TestLicense(
                licensekey: licensekey,
                status: ref this._Status,
                edition: ref this._Edition,
                validto: ref this._Validto,
                orderedby: ref this._Orderedby,
                validdays: ref this._ValidDays,
                order_ref: ref this._OrderReference,
                assets: ref this._Assets,
                scanservers: ref this._Scanservers,
                agenttrial_validto: ref this._AgentTrialValidTo,
                agenttrial: ref this._AgentTrial
                );
        }

        /// <summary>
        /// Works only on locals, so the instance is unchanged. One int local receives both the
        /// scan-server count and the remaining trial value, and one string local receives both
        /// string outputs. Because the copy-back runs in order, the returned message is the value
        /// from slot 6 of the argument array.
        /// </summary>
        public KeyValuePair<LicenseStatus, string> TestAgentLicense(string licensekey)
        {
            string message = null;

            var _Status = default(LicenseStatus);
            int number = 0;
            DateTime date = default(DateTime);

            TestLicense(
                licensekey: licensekey,
                status: ref _Status,
                scanservers: ref number,
                agenttrial_validto: ref date,
                agenttrial: ref message,
                trial_remaining: ref number,
                license_check_cause_of_trial: ref message
                );

            return new KeyValuePair<LicenseStatus, string>(
                key: _Status,
                value: message);
        }

        /// <summary>
        /// Passes the instance itself as the only argument, so the external routine fills the
        /// fields; nothing in this class sets them during a refresh.
        /// </summary>
        public void Refresh()
        {
            object[] args = { this };
            j.ir().dkh(j.it(), "", args);
        }

        /// <summary>
        /// Boxes the date into a one-element array and copies it back in finally, so the caller's
        /// variable receives whatever the routine stored there.
        /// </summary>
        private static bool GetLastCheckedDate(ref DateTime lastChecked)
        {
            object[] args = { lastChecked };
            try
            {
                return (bool)j.ir().va(j.it(), "", args);
            }
            finally
            {
                lastChecked = (DateTime)args[0];
            }
        }
        /// <summary>
        /// Uses the same copy-back pattern as GetLastCheckedDate.
        /// </summary>
        private static bool GetLastValidDate(ref DateTime lastValid)
        {
            object[] args = { lastValid };
            try
            {
                return (bool)j.ir().va(j.it(), "", args);
            }
            finally
            {
                lastValid = (DateTime)args[0];
            }
        }

        /// <summary>
        /// The routine can change only the array, so every argument is boxed into a fixed slot. The
        /// finally block unboxes each slot back into its ref, so values written before an exception
        /// still reach the caller. Slot indexes here and in the array must stay aligned; the key in
        /// slot 0 is not copied back.
        /// </summary>
        private static void TestLicense(string licensekey, ref LicenseStatus status, ref LicenseType edition, ref DateTime validto, ref string orderedby, ref int validdays, ref string order_ref, ref int assets, ref int scanservers, ref DateTime agenttrial_validto, ref bool agenttrial)
        {
            object[] args = { licensekey, status, edition, validto, orderedby, validdays, order_ref, assets, scanservers, agenttrial_validto, agenttrial
                     };

            try
            {
                j.ir().dkh(j.it(), "76Vh;-7:&b", args);


            }
            finally
            {
                // If the routine stores a value of another type in a slot, the cast throws
                // InvalidCastException. An exception thrown from finally replaces any exception
                // from the call.
                status = (LicenseStatus)args[1];
                edition = (LicenseType)args[2];
                validto = (DateTime)args[3];
                orderedby = (string)args[4];
                validdays = (int)args[5];
                order_ref = (string)args[6];
                assets = (int)args[7];
                scanservers = (int)args[8];
                agenttrial_validto = (DateTime)args[9];
                agenttrial = (bool)args[10];
            }

        }

        /// <summary>
        /// Same copy-back pattern, with a seven-slot layout for agent licences.
        /// </summary>
        private static void TestLicense(string licensekey, ref LicenseStatus status, ref int scanservers, ref DateTime agenttrial_validto, ref string agenttrial, ref int trial_remaining, ref string license_check_cause_of_trial)
        {
            object[] args = { licensekey, status, scanservers, agenttrial_validto, agenttrial, trial_remaining, license_check_cause_of_trial
                     };

            try
            {
                j.ir().dkh(j.it(), "", args);

            }
            finally
            {
                status = (LicenseStatus)args[1];
                scanservers = (int)args[2];
                agenttrial_validto = (DateTime)args[3];
                agenttrial = (string)args[4];
                trial_remaining = (int)args[5];
                license_check_cause_of_trial = (string)args[6];

            }

        }

        /// <summary>
        /// Check if the limit on assets is reached
        /// </summary>
        public bool AboveAssetLimit(int count)
        {
            try
            {
                // The default limit of 100 covers Freeware and Trial. It also applies to a Banned,
                // expired or invalid status, whatever the edition.
                int limit = 100;

                if (Status != LicenseStatus.Banned
                    && Status != LicenseStatus.ExpiredKey
                    && Status != LicenseStatus.InvalidKey
                    )
                {

                    // Standard allows 500, Professional 1000, and Ultimate its licensed asset
                    // count when that count is positive. Unlisted editions, and Ultimate with no
                    // count, are never over the limit. For example, Standard with a count of 501
                    // returns true.
                    switch (Edition)
                    {
                        case LicenseType.Freeware:
                        case LicenseType.Trial:
                            break;
                        case LicenseType.Professional:
                            limit = 1000;
                            break;
                        case LicenseType.Standard:
                            limit = 500;
                            break;
                        case LicenseType.Ultimate:
                            if (_Assets > 0)
                                limit = _Assets;
                            else
                                return false;
                            break;

                        default:
                            return false;
                    }


                }

                return (count > limit);

            }
            catch
            {
                // Any exception reports the count as within the limit.
                return false;
            }

        }

    }
}
