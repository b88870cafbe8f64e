using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// Extra parameters used to configure mediation.
    /// </summary>
    public abstract class MediationExtras
    {
        /// <summary>
        /// Gets the class name of the Android MediationExtrasBuilder.
        /// </summary>
        /// <returns>The Android MediationExtrasBuilder class name.</returns>
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Gets the class name of the iOS MediationExtrasBuilder.
        /// </summary>
        /// <returns>The iOS MediationExtrasBuilder class name.</returns>
        public abstract string IOSMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Subclasses supply the Android and iOS builder class names. The base class only owns the
        /// Extras dictionary.
        /// </summary>
        public MediationExtras()
        {
            // Created here so callers can add entries at once without a null check. Only
            // subclasses can replace it, through the protected setter.
            Extras = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the extras dictionary.
        /// </summary>
        /// <value>The extras.</value>
        public Dictionary<string, string> Extras { get; protected set; }
    }
}
