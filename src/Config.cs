/*
 * Serves the poker table's layout, timing, colours, server choice and analytics settings as static
 * typed properties, each looking up a named value when read. The values come from all loaded
 * Config instances. The first read of any property runs Initialize, which merges each instance's
 * ConfigValue list into one dictionary keyed case-insensitively. Every later read asks the stored
 * provider for its current raw value and casts it to the property's type. A few properties derive
 * their result from other settings instead of a key of their own, such as the speed scaling and
 * the server address choice.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using FullInspector;

/// <summary>
/// Instances only contribute their values arrays; all reading happens through the static members
/// below.
/// </summary>
public class Config : MultipleSerialize<Config> {
	/// <summary>
	/// May be null or hold null entries, and Initialize skips both. A name repeated within or
	/// across instances keeps only its first occurrence.
	/// </summary>
	public ConfigValue[] values;

	public class ConfigValue {
		/// <summary>
		/// Matched ignoring case and surrounding whitespace, so " DeckPos" and "deckpos" name the
		/// same setting.
		/// </summary>
		public string name;
		/// <summary>
		/// Get casts its GetRawValue result straight to the requested type, so the stored value
		/// must match the property's type or the cast throws InvalidCastException.
		/// </summary>
		public DataProvider.Provider provider;
	}

	public static bool onEditor = false;
	public static string platform = "android";

	/// <summary>
	/// Each property reads its key on every access, so a changed provider value shows up at the
	/// next read; a missing key yields the zero vector.
	/// </summary>
	public static Vector2 userHole1Pos {get{return Get<Vector2>("userHole1Pos");}}
	public static Vector2 userHole2Pos {get{return Get<Vector2>("userHole2Pos");}}
	public static Vector2 userBankrollPos {get{return Get<Vector2>("userBankrollPos");}}
	public static Vector2 userChipPos  {get{return Get<Vector2>("userChipPos");}}
	public static Vector2 userTextPos  {get{return Get<Vector2>("userTextPos");}}
	public static Vector2 userButtonPos {get{return Get<Vector2>("userButtonPos");}}
	public static Vector2 userSpeechPos {get{return Get<Vector2>("userSpeechPos");}}
	public static Vector2 cardSizeUser {get{return Get<Vector2>("cardSizeUser");}}
	public static Vector2 resumingPos {get{return Get<Vector2>("resumingPos");}}
	public static Vector2 deckPos {get{return Get<Vector2>("deckPos");}}
	public static Vector2 discardPos {get{return Get<Vector2>("discardPos");}}
	/// <summary>
	/// The only Vector3 in this group, so its key must hold a Vector3; a boxed Vector2 would fail
	/// the cast in Get.
	/// </summary>
	public static Vector3 boardFXPos  {get {return Get<Vector3>("boardFXPos");}}
	public static Vector2 exposedCardSize {get{return Get<Vector2>("exposedCardSize");}}
	public static Vector2 potSpritePos {get {return Get<Vector2>("potSpritePos");}}
	public static Vector2 potTextPos {get {return Get<Vector2>("potTextPos");}}
	public static Vector2 potTextSize {get {return Get<Vector2>("potTextSize");}}
	public static Vector2 buttonPos {get{return Get<Vector2>("buttonPos");}}

	
	public static Vector2 cardSizeDeck {get { return Get<Vector2>("cardSizeDeck");} }
	public static Vector2 cardSizeDiscard {get { return Get<Vector2>("cardSizeDiscard");} }
	public static Vector2 cardSizeBoard {get { return Get<Vector2>("cardSizeBoard");} }
	public static Vector2 boardCardPos {get { return Get<Vector2>("boardCardPos");} }

	public static Vector2 tableRadius { get { return Get<Vector2>("tableRadius"); } }
	public static Vector2 tableCenter { get { return Get<Vector2>("tableCenter"); } }
	/// <summary>
	/// A missing key returns null here, not an empty array.
	/// </summary>
	public static float[] chairAngles { get { return Get<float[]>("chairAngles"); } }

	// How much vertical room we'll try to give for pot, action text, ante 
	public static Vector2 actionOffsetAbove {get { return Get<Vector2>("actionOffsetAbove"); } }
	public static Vector2 actionOffsetBelow {get { return Get<Vector2>("actionOffsetBelow"); } }

	
	public static Vector2 hole1Offset {get { return Get<Vector2>("hole1Offset"); } }
	public static Vector2 hole2Offset {get { return Get<Vector2>("hole2Offset"); } }
	public static Vector2 hole1OffsetExposed {get { return Get<Vector2>("hole1OffsetExposed"); } }
	public static Vector2 hole2OffsetExposed {get { return Get<Vector2>("hole2OffsetExposed"); } }
	public static Vector2 chipOffset {get { return Get<Vector2>("chipOffset"); } }
	public static Vector2 bankrollOffset {get { return Get<Vector2>("bankrollOffset"); } }
	public static Vector2 bankrollOffsetExposed {get { return Get<Vector2>("bankrollOffsetExposed"); } }
	public static Vector2 speechOffset {get { return Get<Vector2>("speechOffset"); } }
	public static Vector2 buttonOffset {get { return Get<Vector2>("buttonOffset"); } }
	public static Vector2 nameOffset {get { return Get<Vector2>("nameOffset"); } }
	public static Vector2 nameOffsetExposed {get { return Get<Vector2>("nameOffsetExposed"); } }
	public static Vector2 avatarOffset {get { return Get<Vector2>("avatarOffset"); } }
	public static Vector2 fxBelowOffset {get { return Get<Vector2>("fxBelowOffset"); } }
	public static Vector2 fxAboveOffset {get { return Get<Vector2>("fxAboveOffset"); } }

	// Starting values passed into the hole cards
	public static Vector2 cardSizePlayerDown { get { return Get<Vector2>("cardSizePlayerDown"); } }
	public static Vector2 cardSizePlayerUp { get { return Get<Vector2>("cardSizePlayerUp"); } }

	public static Vector2 betChipSize { get { return Get<Vector2>("betChipSize"); } }
	public static Vector2 pokerButtonSize {get{ return Get<Vector2>("pokerButtonSize"); } }

	public static int cardsDepthUp {get{ return Get<int>("cardsDepthUp"); }}
	public static int cardsDepthDown { get{ return Get<int>("cardsDepthDown"); }}

	// These each 10-based log scaled, so 1.0 doesn't have the expected effect of making things normal speed
	public static float defaultTableSpeedDistortion { get { return Get<float>("defaultTableSpeedDistortion"); }}
	public static float defaultCommentarySpeedDistortion { get { return Get<float>("defaultCommentarySpeedDistortion"); }}
	public static float speedRangeMinFactor { get { return Get<float>("speedRangeMinFactor"); } }
	public static float speedRangeMaxFactor { get { return Get<float>("speedRangeMaxFactor"); }}
	/// <summary>
	/// Log10 needs a positive factor: 0 gives negative infinity and a negative one gives NaN, which
	/// then carries through speedRange and adjustedSpeed.
	/// </summary>
	public static float speedRangeMinLog {get { return Mathf.Log10(speedRangeMinFactor);} }
	public static float speedRangeMaxLog { get { return Mathf.Log10(speedRangeMaxFactor);} }
	public static float speedRange { get { return speedRangeMaxLog - speedRangeMinLog;} }
	/// <summary>
	/// Maps adjPct linearly across the log range, so baseSpeed is scaled geometrically between the
	/// min and max factors. With factors 0.1 and 10 the logs are -1 and 1 and the range is 2. Then
	/// adjPct 0 gives 0.1 × baseSpeed, 0.5 gives 10^0 = 1 × baseSpeed, and 1 gives 10 × baseSpeed.
	/// adjPct is not clamped, so values outside 0..1 go past the factors.
	/// </summary>
	public static float adjustedSpeed(float baseSpeed, float adjPct) {
		return Mathf.Pow(10, speedRangeMinLog + Config.speedRange * adjPct) * baseSpeed;
	}

	public static float resumingSpeed { get { return Get<float>("resumingSpeed"); }}
	public static float historyReplaySpeed { get { return Get<float>("historyReplaySpeed"); }}
	public static float commentaryReplaySpeed { get { return Get<float>("commentaryReplaySpeed"); }}
	public static float recordingSpeedSliderValue { get { return Get<float>("recordingSpeedSliderValue"); }}

	/// <summary>
	/// Each duration property wraps its TimeSpec in a new HCDurationFlexible on every read, so
	/// callers never share the returned object.
	/// </summary>
	public static HCDuration framesPerSecondDur { get { return new HCDurationFlexible(Get<TimeSpec>("framesPerSecond")); } }
	public static HCDuration renderParticleDur {get { return new HCDurationFlexible(Get<TimeSpec>("renderParticleSpeed")); } }
	public static HCDuration renderSoundDur {get { return new HCDurationFlexible(Get<TimeSpec>("renderSoundSpeed")); } }
	public static HCDuration putChipInPotDur {get{ return new HCDurationFlexible(Get<TimeSpec>("putChipInPotTime")); } }
	public static HCDuration buttonMoveDur {get { return new HCDurationFlexible(Get<TimeSpec>("buttonMoveTime")); } }
	public static HCDuration cardDealDur{get { return new HCDurationFlexible(Get<TimeSpec>("cardDealTime")); } }
	public static HCDuration boardSlideDur {get { return new HCDurationFlexible(Get<TimeSpec>("boardSlideTime")); }}
	public static HCDuration waitBeforeResultsDur  {get { return new HCDurationFlexible(Get<TimeSpec>("waitBeforeResultsTime")); } }
	public static HCDuration waitAfterHolePeekDur {get { return new HCDurationFlexible(Get<TimeSpec>("waitAfterHolePeekTime")); }}
	public static HCDuration rebuysAbsorbDur { get { return new HCDurationFlexible(Get<TimeSpec>("rebuysAbsorbTime")); }}
	public static HCDuration discardDur{ get { return new HCDurationFlexible(Get<TimeSpec>("discardTime")); }}
	public static HCDuration avatarFadeDur { get { return new HCDurationFlexible(Get<TimeSpec>("avatarFadeTime")); }}
	public static HCDuration stackFadeDur { get { return new HCDurationFlexible(Get<TimeSpec>("stackFadeTime")); }}
	public static HCDuration postActionClearDealDur { get { return new HCDurationFlexible(Get<TimeSpec>("postActionClearDealTime")); }}
	public static HCDuration postDealDur {get { return new HCDurationFlexible(Get<TimeSpec>("postDealTime")); }}
	public static HCDuration postEmotionPlayDur {get { return new HCDurationFlexible(Get<TimeSpec>("postEmotionPlayTime")); }}
	public static HCDuration postBoardEmotionDur { get { return new HCDurationFlexible(Get<TimeSpec>("postBoardEmotionTime")); }}
	public static HCDuration postBetDescriptionDur {get { return new HCDurationFlexible(Get<TimeSpec>("postBetDescriptionTime")); }}
	public static HCDuration postBetEmotionDur {get { return new HCDurationFlexible(Get<TimeSpec>("postBetEmotionTime")); }}
	public static HCDuration postResultsVisibleDur { get { return new HCDurationFlexible(Get<TimeSpec>("postResultsVisibleTime")); }}
	public static HCDuration postResultsNewsDur { get { return new HCDurationFlexible(Get<TimeSpec>("postResultsNewsTime")); }}
	public static HCDuration showSpeechDur { get { return new HCDurationFlexible(Get<TimeSpec>("showSpeechTime")); }}
	public static HCDuration waitBeforeRecordingEnd { get { return new HCDurationFlexible(Get<TimeSpec>("waitBeforeRecordingEnd")); }}
	public static HCDuration userWinPayoutDur { get { return new HCDurationFlexible(Get<TimeSpec>("userWinPayoutTime")); }}
	public static HCDuration chatterDisplayDur { get { return new HCDurationFlexible(Get<TimeSpec>("chatterDisplayTime")); }}
	public static HCDuration sideActionSummaryDisplayDur { get { return new HCDurationFlexible(Get<TimeSpec>("sideActionSummaryDisplayTime")); }}

	/// <summary>
	/// Whole seconds stored as int, unlike the TimeSpec-based durations above.
	/// </summary>
	public static int revealCurtainSeconds {get { return Get<int>("revealCurtainSeconds"); }}
	public static int recruitWaitSeconds { get { return Get<int>("recruitWaitSeconds"); } }
	public static int stillWorkingCurtainSeconds {get { return Get<int>("stillWorkingCurtainSeconds"); }}
	public static int bitMoreCurtainSeconds {get { return Get<int>("bitMoreCurtainSeconds"); }}

	public static float fadedAvatarAlpha { get { return Get<float>("fadedAvatarAlpha"); }}
	public static float fadedActionAlpha { get { return Get<float>("fadedActionAlpha"); }}
	public static float fadedBankrollAlpha { get { return Get<float>("fadedBankrollAlpha"); }}

	public static Color actionTextColor { get { return Get<Color>("actionTextColor");  }}
	public static Color chipStacksColor { get { return Get<Color>("chipStacksColor");  }}
	public static Color bankrollTextColor { get { return Get<Color>("bankrollTextColor");  }}
	public static Color nameTextColor { get { return Get<Color>("nameTextColor");  }}
	
	public static bool commentateReplay {get { return Get<bool>("commentateReplay");  }}
	public static bool commentateRecording {get { return Get<bool>("commentateRecording"); }}

	public static string rev { get { return Get<string>("rev"); } }
	public static string developmentServerAddress { get { return Get<string>("developmentServerAddress"); } }
	public static string productionSslServerAddress { get { return Get<string>("productionSslServerAddress"); } }
	public static string stagingSslServerAddress { get { return Get<string>("stagingSslServerAddress"); } }
	public static bool debugApiCalls {get {return Get<bool>("debugApiCalls"); }}

	public static bool runEditorFromStaging {get { return Get<bool>("runEditorFromStaging"); } }
	public static bool runEditorFromProduction {get { return Get<bool>("runEditorFromProduction"); } }
	public static string testUserId {get { return Get<string>("testUserId"); } } 
	public static bool flushEditorPrefs {get { return Get<bool>("flushEditorPrefs"); } }
	public static bool runClientFromStaging {get { return Get<bool>("runClientFromStaging"); } }
	/// <summary>
	/// Picks staging when runClientFromStaging is true and production otherwise. A missing flag
	/// reads as false, which gives production. The editor flags and developmentServerAddress are
	/// not consulted here.
	/// </summary>
	public static string serverAddress { get { 
		return runClientFromStaging ? 
			stagingSslServerAddress : 
			productionSslServerAddress ;
	}}
	/// <summary>
	/// Tests the same flag as serverAddress, so this label always matches the address chosen.
	/// </summary>
	public static string environment { get { 
		return runClientFromStaging ? "Staging" : "Production";
	} }
	public static string androidRatingURL {get { return Get<string>("androidRatingURL"); } }
	public static string iosRatingURL {get { return Get<string>("iosRatingURL"); } }
	/// <summary>
	/// Returns androidRatingURL whatever the platform field holds.
	/// </summary>
	public static string ratingURL {
		get {return androidRatingURL;}
	}

	// MOBILE APP TRACKING (MAT) PARAMETERS
	public static bool analyticsDevMode { get { return Get<bool>("analyticsDevMode"); } }
	public static bool logApiCalls { get { return Get<bool>("logApiCalls"); } }

	public static string matAdvertiserIdAndroid {get { return Get<string>("matAdvertiserIdAndroid"); } }
	public static string matConversionKeyAndroid {get { return Get<string>("matConversionKeyAndroid"); } }
	public static string matAdvertiserIdIOS {get { return Get<string>("matAdvertiserIdIOS"); } }
	public static string matConversionKeyIOS {get { return Get<string>("matConversionKeyIOS"); } }

	public static string matAdvertiserIdDev {get { return Get<string>("matAdvertiserIdDev"); } }
	public static string matConversionKeyDev {get { return Get<string>("matConversionKeyDev"); } }
	/// <summary>
	/// Both resolve to the Android keys; the iOS and Dev values are reachable only through their
	/// own properties.
	/// </summary>
	public static string matAdvertiserId { get { return matAdvertiserIdAndroid; } }
	public static string matConversionKey { get { return matConversionKeyAndroid; } }
	

	public static string oneSignalAppId { get { return Get<string>("oneSignalAppId"); } }
	public static string oneSignalGoogleProjectNumber { get { return Get<string>("oneSignalGoogleProjectNumber"); } }

	// Google analytics codes

	public static string googleTrackingCodeDev { get { return Get<string>("googleTrackingCodeDev"); } }
	public static string googleTrackingCodeStaging { get { return Get<string>("googleTrackingCodeStaging"); } }
	public static string googleTrackingCodeAndroid { get { return Get<string>("googleTrackingCodeAndroid"); } }
	public static string googleTrackingCodeIOS { get { return Get<string>("googleTrackingCodeIOS"); } }
	/// <summary>
	/// Reads the same analyticsDevMode key as the property above, so the two always return the same
	/// value.
	/// </summary>
	public static bool analyticsDev { get { return Get<bool>("analyticsDevMode"); } }

	// Caches stored values for Config access by their lower-case key 
	protected static Dictionary<string, ConfigValue> valuesByName = new Dictionary<string, ConfigValue>();

	/// <summary>
	/// Set once Initialize finishes and never cleared, so the dictionary is built a single time.
	/// Config instances that appear after the first read are not merged in.
	/// </summary>
	protected static bool initialized = false;

	/// <summary>
	/// Normalises the key with Trim and ToLower, as Initialize does, so callers may use any case. A
	/// missing key logs a debug line and returns default(T). That default is a zero vector, 0,
	/// false, null for strings and arrays, or a fully transparent black Color.
	/// </summary>
	protected static T Get<T>(string key) {
		if( ! initialized ) {
			Initialize();
		}
		ConfigValue cv;
		if( valuesByName.TryGetValue(key.Trim().ToLower(), out cv)) {
			// The provider is called on each read, so only the ConfigValue is cached and not its
			// value.
			return (T) cv.provider.GetRawValue();
		} else {
			Log.Debug("Returning default for config key " + key);
			return default(T);
		}
	}

	// Load the Config instances and build our dictionary
	protected static void Initialize()  {
		// Walks instances in enumeration order. ContainsKey skips a key already present, so an
		// earlier instance wins over a later one defining the same name.
		foreach( Config config in instances) {
			if( config.values != null ) {
				foreach( ConfigValue cv in config.values ) {
					if( cv != null ) {
						string key = cv.name.Trim().ToLower();
						if(!valuesByName.ContainsKey(key)) {
							valuesByName.Add(key, cv);
						}
					}
				}
			}
		}
		// Set only after the merge, so if merging throws, the flag stays false and the next Get
		// retries, keeping the keys already added.
		initialized = true;
	}
}
