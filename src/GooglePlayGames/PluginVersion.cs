using System;

namespace GooglePlayGames
{
    /*
	 * Plugin Version Changes (Latest Top).
	 *
	 * 0.9.36 DropFunctions + Perf Fixes.
	 */
    public class PluginVersion
    {
        /// <summary>
        /// The versioning scheme is a zero padded 5
        /// character string highlighting the aspects
        /// that are introducing changes
        /// 
        /// This consist of 2 digits (for Unity API Versions #.#)
        /// and 3 Target Library (Currently GPG-Native and Unity) Version Digits
        /// 
        /// IE for Library CPP:9.11 Plugin:5.1
        /// versionkey would be 00911 00501.
        /// 
        /// This key will pretain to the the 27+ release, the number
        /// scheme has changed to segment how our library changes and
        /// when to bump the mins required for both GPG-Native and Unity
        /// </summary>
        public const string VersionKeyCPP = "00911";
        /// <summary>
        /// Being const, these strings are copied into every assembly that references them at
        /// compile time, so changing one needs those callers rebuilt.
        /// </summary>
        public const string VersionKeyU5 = "00915";
        public const string VersionKey27Patch = "00927a";
        public const string VersionKeyJarResolver = "00928";
        public const string VersionKeyNativeCRM = "00930";
        public const string VersionKeyJNIStats = "00934";
        public const string VersionKeyJarResolverDLL = "00935";

        /// <summary>
        /// Integer Version of our plugin.
        /// 
        /// 1.0.0 -> 12300
        /// </summary>
        public const int VersionInt = 2358;
        /// <summary>
        /// String Version of our plugin.
        /// </summary>
        public const string VersionString = "0.9.36";

        /// <summary>
        /// Integer Build number of out library verison
        ///
        /// This is updated independantly based off the underlying native library build
        /// </summary>
        public const string VersionKey = "00936";

        /// <summary>
        /// The minimum gms core version code.
        ///
        /// IE: 8487000 = 8.4.87 (8079000 = 8.0.79)
        /// </summary>
        public const int MinGmsCoreVersionCode = 8487000;

        /// <summary>
        /// Playservices version constraint (passed to JarResolver).
        /// Without prerelease tag ("rc") to accomodate v15.
        /// </summary>
        public const string PlayServicesVersionConstraint = "9+";
    }
}
