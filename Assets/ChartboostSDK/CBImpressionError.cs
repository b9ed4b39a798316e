/*
 * Impression error codes: the first seven members take the implicit values 0 to 6.
 */
using UnityEngine;
using ChartboostSDK;

namespace ChartboostSDK {
	public enum CBImpressionError {
		Internal,
	    InternetUnavailable,
	    TooManyConnections,
	    WrongOrientation,
		FirstSessionInterstitialsDisabled,
		NetworkFailure,
		NoAdFound,
         /// <summary>
         /// From here the values are set explicitly, from 8 to 18, so no member has the value 7.
         /// </summary>
         ImpressionAlreadyVisible = 8,
        NoHostActivity  = 9,
        UserCancellation = 10,
        InvalidLocation = 11,
        VideoUnAvailable = 12,
        VideoIdMissing = 13,
        ErrorPlayingVideo = 14,
        InvalidResponse = 15,
        AssetsDownloadFailure = 16,
        ErrorCreatingView  = 17,
        ErrorDisplayingView = 18
	};
}
