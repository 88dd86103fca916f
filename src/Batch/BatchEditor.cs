/*
 * Declares the callback delegate signatures and enums for the Batch plugin API. Offer codes use
 * success and failure callbacks, where failures carry a FailReason and a CodeErrorInfo. Restores
 * return a feature list, and interstitials report by placement name. The two notification enums
 * give each option its own bit value.
 */
namespace Batch
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Each code-redemption outcome has its own handler. The failure handler gets both a coarse
	/// FailReason and a CodeErrorInfo holding the detailed cause.
	/// </summary>
	public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
	public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
	public delegate void RedeemAutomaticOfferHandler(Offer offer);
	public delegate void RedeemURLSuccessHandler(string code, Offer offer);
	public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
	public delegate void RedeemURLCodeFoundHandler(string code);

	public delegate void RestoreSuccessHandler(List<Feature> features);
	public delegate void RestoreFailedHandler(FailReason reason);

	public delegate void InterstitialReadyHandler(string placement);
	public delegate void FailedToLoadInterstitialHandler(string placement);

	/// <summary>
	/// Obsolete with a message, so code that still names these delegates compiles with a warning
	/// that points to the replacement.
	/// </summary>
	[Obsolete("Use InterstitialReadyHandler")]
	public delegate void AdAvailableForPlacementHandler(string placement);

	[Obsolete("Use FailedToLoadInterstitialForPlacementHandler")]
	public delegate void FailedToLoadAdForPlacementHandler(string placement);
	
	/// <summary>
	/// Explicit values keep each member tied to a fixed integer, so reordering the members does not
	/// change the numbers.
	/// </summary>
	public enum FailReason
	{
		NETWORK_ERROR = 0,
		INVALID_API_KEY = 1,
		DEACTIVATED_API_KEY = 2,
		INVALID_CODE = 3,
		UNEXPECTED_ERROR = 4,
		MISMATCH_CONDITIONS = 5,
	}


	public enum CodeErrorInfoType
	{
		OFFER_PAUSED = 0,
		OFFER_ALREADY_ACQUIRED = 1,
		ALREADY_CONSUMED = 2,
		OFFER_CAPPED = 3,
		OFFER_EXPIRED = 4,
		UNKNOWN_CODE = 5,
		MISSING_CONDITIONS = 6,
		OFFER_UNSUPPORTED = 7,
		OFFER_NOT_STARTED = 8,
		USER_NOT_TARGETED = 9,
		SERVER_ERROR = 10
	}
	
	[Obsolete("Batch Ads has been discontinued")]
	public enum AdsError
	{
		NETWORK_ERROR = 0,
		NO_AD_AVAILABLE = 1,
		UNKNOWN_PLACEMENT = 2,
		UNEXPECTED_ERROR = 3
	}
	
	/// <summary>
	/// Each member has a distinct bit, so values can be OR-ed together: Sound | Vibrate is 3, and
	/// adding Lights makes 7.
	/// </summary>
	public enum AndroidNotificationType
	{
		None = 0,
		Sound = 1,
		Vibrate = 2,
		Lights = 4,
		Alert = 8,
	}

	/// <summary>
	/// Same bit scheme as the Android enum: Badge | Alert is 5.
	/// </summary>
	public enum IOSNotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4
	}
}
