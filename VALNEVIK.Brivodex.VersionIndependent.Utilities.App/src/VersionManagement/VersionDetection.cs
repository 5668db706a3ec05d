/*
 * Finds where Brivodex.Application.exe is installed for a version, reading the Windows registry
 * through IWinRegistryHelper and confirming the file through IVersionDetectionFileSystem. For
 * versions below 2014.0 it looks up product GUIDs in ProductGuids and reads InstallLocation from
 * the matching uninstall subkey. For later versions it reads a per-version subkey's default value
 * under a client-only key, then under a full-installer key. GetInstalledVersionBefore searches
 * those two keys for the highest version below a limit whose executable exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement
{
    public class VersionDetection
    {
        protected static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Keyed by 'major.minor' strings exactly as FindBrivodexClientInstallLocationByVersion
        /// formats them, so '2012.10' is its own entry, distinct from '2012.1'. Every entry is
        /// below 2014.0, the only range that reads this table.
        /// </summary>
        public static readonly Dictionary<string, BrivodexVersionInfo> ProductGuids =
            new Dictionary<string, BrivodexVersionInfo>
            {
                {
                    "2011.1", new BrivodexVersionInfo
                    {
                        VersionNo = "2011.1",
                        AuProductGuid = "{C53917E5-789F-4BF0-91EE-F5BF29560122}",
                        NzProductGuid = "{2C909534-78FC-4893-A890-A6073C53DA06}"
                    }
                },
                {
                    "2012.0", new BrivodexVersionInfo
                    {
                        VersionNo = "2012.0",
                        AuProductGuid = "{855371EE-39AE-4F8B-B77D-EEE8C7E24791}",
                        NzProductGuid = "{CAD102D7-553E-492F-9F23-F051BE631301}"
                    }
                },
                {
                    "2012.7", new BrivodexVersionInfo
                    {
                        VersionNo = "2012.7",
                        AuProductGuid = "{C7E77A59-194F-4929-A434-F3B72981B2E9}",
                        NzProductGuid = "{37EB8AC4-AADD-4B33-AD1E-194DFF2B18A8}"
                    }
                },
                {
                    "2012.9", new BrivodexVersionInfo
                    {
                        VersionNo = "2012.9",
                        AuProductGuid = "{B5C8A961-B959-4045-AF70-327E3DF510F9}",
                        NzProductGuid = "{D8DAC8DA-1E8D-48D6-8A12-5E19097DB890}"
                    }
                },
                {
                    "2012.10", new BrivodexVersionInfo
                    {
                        VersionNo = "2012.10",
                        AuProductGuid = "{1CA49FDA-7532-4E14-BBCF-80D3B123151B}",
                        NzProductGuid = "{E92AD912-0137-415B-8931-155AB93987A8}"
                    }
                },
                {
                    "2013.0", new BrivodexVersionInfo
                    {
                        VersionNo = "2013.0",
                        AuProductGuid = "{2EF3B1AC-077C-49B1-9F26-AD619D02CA29}",
                        NzProductGuid = "{57E069EC-9224-40D3-B577-17E81A40F791}"
                    }
                },
                {
                    "2013.1", new BrivodexVersionInfo
                    {
                        VersionNo = "2013.1",
                        AuProductGuid = "{BE925921-A155-47FB-ACC2-D170956556B8}",
                        NzProductGuid = "{1B14A205-3BDF-4CC0-A6D8-966FBC8F0B4A}"
                    }
                },
                {
                    "2013.2", new BrivodexVersionInfo
                    {
                        VersionNo = "2013.2",
                        AuProductGuid = "{3EB286BF-34D4-44EB-B581-CBE369DF0BCA}",
                        NzProductGuid = "{7084E919-1261-4360-94AC-0FFB41335922}"
                    }
                },
                {
                    "2013.3", new BrivodexVersionInfo
                    {
                        VersionNo = "2013.3",
                        AuProductGuid = "{F1BF14BF-BBC1-4EA9-94FB-24BD7A9C52AF}",
                        NzProductGuid = "{01A73927-C2D0-4D65-915C-6E83A9A5259A}"
                    }
                },
                {
                    "2013.4", new BrivodexVersionInfo
                    {
                        VersionNo = "2013.4",
                        AuProductGuid = "{D9AE4572-16BD-498A-B33F-4D416DABE7C7}",
                        NzProductGuid = "{24D1C8AE-BDA4-4392-A0EF-B4C57737FD8C}"
                    }
                },
                {
                    "2013.5", new BrivodexVersionInfo
                    {
                        VersionNo = "2013.5",
                        AuProductGuid = "{BBDBA6AC-8BF8-4D47-9BD8-1E24F90310D9}",
                        NzProductGuid = "{E6884C30-3A09-4A7B-9B73-D376649DB624}"
                    }
                },
            };

        /// <summary>
        /// Every executable existence check goes through this, and every registry read goes through
        /// the helper below.
        /// </summary>
        private readonly IVersionDetectionFileSystem _fileSystem;
        private readonly IWinRegistryHelper _winRegistryHelper;

        /// <summary>
        /// This class will be used to do version detection on today's releases (2011.1 -> 2014.x) 
        /// </summary>
        public VersionDetection(IWinRegistryHelper winRegistryHelper = null, IVersionDetectionFileSystem fileSystem = null)
        {
            // Null arguments fall back to the registry and file-system implementations.
            _winRegistryHelper = winRegistryHelper ?? new WinRegistryHelper();
            _fileSystem = fileSystem ?? new VersionDetectionFileSystem();
        }


        /// <summary>
        /// Returns the full path of Brivodex.Application.exe for the given major.minor, or null when
        /// no registry entry or file is found.
        /// </summary>
        public string FindBrivodexClientInstallLocationByVersion(Version version, int complianceRegion)
        {
            string installLocation = null;
            // Build and revision are dropped: 2013.3.1.0 becomes '2013.3', and 2012.10 stays
            // '2012.10'.
            var versionString = $"{version.Major}.{version.Minor}";
            //2014.0 is the earliest Native version.
            if (versionString.VersionIsLessThan("2014.0"))
            {
                // A pre-2014 version that is missing from ProductGuids has no known GUIDs and
                // yields null.
                if (!ProductGuids.ContainsKey(versionString))
                {
                    return null;
                }

                var uninstallRegistryKey = _winRegistryHelper.GetUninstallRegistryKey();
                if (!IsValidKey(uninstallRegistryKey))
                {
                    return null;
                }

                var au = uninstallRegistryKey.OpenSubKey(ProductGuids[versionString].AuProductGuid);
                var nz = uninstallRegistryKey.OpenSubKey(ProductGuids[versionString].NzProductGuid);

                // A complianceRegion of 61 selects the AU product subkey; any other value selects
                // NZ.
                var subKey = complianceRegion == 61 ? au : nz;
                if (!IsValidKey(subKey))
                {
                    return null;
                }

                // InstallLocation is read from the product's uninstall entry, with null as the
                // fallback.
                installLocation = subKey.GetValue("InstallLocation", null);
            }
            else
            {
                // From 2014.0 on, the install folder is the default (unnamed) value of a subkey
                // named after the version, such as '2015.1', under the client-only key.
                var clientOnlyRegistry = _winRegistryHelper.GetBrivodexClientRegistryKey();
                if (clientOnlyRegistry?.GetRegistryKey() != null)
                {
                    var childKey = clientOnlyRegistry.OpenSubKey(versionString);
                    installLocation = childKey?.GetRegistryKey() == null ? null : childKey.GetValue(null, null);
                }
                // Only a missing or blank result from the client-only key falls back to the
                // full-installer versions key.
                if (string.IsNullOrWhiteSpace(installLocation))
                {
                    var full = _winRegistryHelper.GetFullInstallerClientVersionsRegistryKey();
                    if (full?.GetRegistryKey() != null)
                    {
                        var childKey = full.OpenSubKey(versionString);
                        installLocation = childKey?.GetRegistryKey() == null ? null : childKey.GetValue(null, null);
                    }
                }
            }

            // Both branches meet here, and a blank location ends the search before any file check.
            if (string.IsNullOrWhiteSpace(installLocation))
            {
                return null;
            }

            var brivodexFullPath = Path.Combine(installLocation, "Brivodex.Application.exe");

            // The path is returned only when the executable is present on disk, so a registry
            // entry without the file yields null.
            return !_fileSystem.Exists(brivodexFullPath) ? null : brivodexFullPath;
        }
        
        /// <summary>
        /// Returns the highest registered version strictly below the given one whose folder holds
        /// Brivodex.Application.exe, and any version qualifies when the argument is null. The
        /// client-only key is searched first, the full-installer key only if that finds nothing,
        /// and null is returned when neither does.
        /// </summary>
        public InstalledVersion GetInstalledVersionBefore(Version version)
        {
            InstalledVersion GetInstalledVersion(IRegistryKeyWrapper key)
            {
                if (IsValidKey(key))
                {
                    // Subkey names that Version.TryParse rejects, such as a bare '2015', are
                    // skipped. With subkeys '2014.0', '2015.1' and '2016.0' and a limit of 2016.1,
                    // the candidates are tried in the order 2016.0, 2015.1, 2014.0.
                    var versions =
                        key.GetSubKeyNames()
                            .Where(x => Version.TryParse(x, out _))
                            .Select(x => Version.Parse(x))
                            .Where(x => version == null || x < version)
                            .OrderByDescending(x => x)
                            .ToList();

                    foreach(var v in versions)
                    {
                        // The child key is reopened by its major.minor name and disposed after
                        // each attempt, whether or not it matches.
                        using (var childKey = key.OpenSubKey($"{v.Major}.{v.Minor}"))
                        {
                            if (childKey?.GetRegistryKey() != null)
                            {
                                var path = childKey.GetValue(null, null);
                                // A blank folder or a missing executable moves the search on to
                                // the next lower version.
                                if (!string.IsNullOrWhiteSpace(path))
                                {
                                    var full = Path.Combine(path, "Brivodex.Application.exe");
                                    if (_fileSystem.Exists(full))
                                    {
                                        return new InstalledVersion { Version = v, ApplicationPath = full };
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }

            // The ?? makes the full-installer key a fallback, used only when the client-only key
            // yields no result.
            return GetInstalledVersion(_winRegistryHelper.GetBrivodexClientRegistryKey()) ??
                   GetInstalledVersion(_winRegistryHelper.GetFullInstallerClientVersionsRegistryKey());
        }

        /// <summary>
        /// A key counts only when both the wrapper and the registry key it wraps are present.
        /// </summary>
        private static bool IsValidKey(IRegistryKeyWrapper key)
        {
            return key != null && key.GetRegistryKey() != null;
        }
    }
}
