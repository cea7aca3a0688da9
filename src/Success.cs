/*
 * Builds SuccessHdlr callbacks that receive a server response as a JSON string. Each one
 * deserializes the string into a result wrapper and routes it to the table, the message forms,
 * user state or the store. Fixed handlers are static fields. Handlers that need arguments come
 * from factory methods whose lambdas capture those arguments, so each call yields a new handler.
 * Most responses arrive as an envelope whose resultBody holds a msgJson string, which is passed on
 * to MessageForm with a MessageType chosen by the handler. Several handlers lower the curtain
 * before showing their result.
 */
using JsonFx.Json;
using UnityEngine;
using SuccessHdlr = Api.SuccessHdlr;

public class Success {

    #region constants
    /// <summary>
    /// Unlike timeline, this does not call HideCurtain first; ShowTable hides the curtain itself
    /// after making the table the only overlay. Clearing foreignReplayDir drops any replay director
    /// left by the replay handlers below.
    /// </summary>
    public static SuccessHdlr timelineToCasino = new SuccessHdlr(
        (string js) => {
            TimelineResultWrapper wrapper = Utils.deserialize<TimelineResultWrapper>(js);
            Table.foreignReplayDir = null;
            Table.i.frame.camplay = false;   // we do NOT want to show items in the show case
            SceneMgr.ShowTable(wrapper.resultBody);
        }
    );

    public static SuccessHdlr timeline = new SuccessHdlr(
        (string js) => {
            SceneMgr.HideCurtain();
            TimelineResultWrapper wrapper = Utils.deserialize<TimelineResultWrapper>(js);
            Table.foreignReplayDir = null;
            Table.i.frame.camplay = false; // we do NOT want to show items in the show case
            SceneMgr.ShowTable(wrapper.resultBody);
        }
    );

    /// <summary>
    /// The same as timeline, except that camplay is set to true before the table is shown.
    /// </summary>
    public static SuccessHdlr timelineCamplay = new SuccessHdlr(
        (string js) => {
            SceneMgr.HideCurtain();
            TimelineResultWrapper wrapper = Utils.deserialize<TimelineResultWrapper>(js);
            Table.foreignReplayDir = null;
            Table.i.frame.camplay = true; // we DO want to show items in the show case
            SceneMgr.ShowTable(wrapper.resultBody);
        }
    );

    /// <summary>
    /// The history, rankings, settings and account handlers all read the envelope and pass the
    /// inner msgJson unparsed to MessageForm.AddMsg; only the MessageType differs.
    /// </summary>
    public static SuccessHdlr showEliminationHistory = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.eliminationHistory, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showPracticeHistory = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.practiceMatchHistory, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showDuplicateHistory = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.duplicateHistory, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showPrivateHistory = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.privateMatchHistory, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showRankings = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.fileEditor, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showSettings = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.settings, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showAccount = new SuccessHdlr(
        (string js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            MessageForm.AddMsg((int)MessageType.account, wrapper.resultBody.msgJson);
        }
    );

    public static SuccessHdlr showInterstitial = new SuccessHdlr(
        (js) => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            // The cast expects the builder for MessageType.interstitial to be a MsgInterstitial;
            // any other builder type throws InvalidCastException.
            MsgInterstitial msgInterstitial = (MsgInterstitial) MessageForm.GetBuilder(MessageType.interstitial, wrapper.resultBody.msgJson);
            MessageForm.ShowMessageForm(msgInterstitial.MakeMessageForm(0), null, false);
        }
    );

    public static SuccessHdlr loginToResumeOrLobby = new SuccessHdlr(
        js => {
            LoginResult result = JsonReader.Deserialize<LoginResult>(js);
            UserData userData = result.resultBody.userData;
            UserSettings userSettings = result.resultBody.userSettings;
            // The third argument is true here, while the user-state handlers below pass false with
            // a note not to resume; the launcher is then resumed through THS.
            User.Update(userData, userSettings, true);
            // invoke handlers to continue; if none exist, start log in sequence
            SingletonViewBase<THS>.i.Resume();
        }
    );

    public static SuccessHdlr storeConfirmation = new SuccessHdlr(
        js => {
            StoreResult result = JsonReader.Deserialize<StoreResult>(js);
            // I'm counting on the result of the purchase to be the same as the request
            string sku = result.resultBody.confirmedSku;
            SingletonViewBase<THS>.i.iapHandler.ConfirmPurchase(sku);
        }
    );

    public static SuccessHdlr applySettings = new SuccessHdlr (
        js => {
            WrappedOuterBody wrapper = JsonReader.Deserialize<WrappedOuterBody>(js);
            // Parses in two stages: the envelope first, then its msgJson string as a
            // SettingsUpdateBody that carries the new user settings.
            SettingsUpdateBody sbody = JsonReader.Deserialize<SettingsUpdateBody>(wrapper.resultBody.msgJson);
            User.UpdateSettings(sbody.userSettings);
        }
    );
    #endregion constants

    /// <summary>
    /// For requests whose response needs no follow-up; the JSON is ignored.
    /// </summary>
    public static SuccessHdlr noAction = new SuccessHdlr(
        js => {
            // plain do nothing
        }
    );

    /// <summary>
    /// Ignores the payload and only lowers the curtain.
    /// </summary>
    public static SuccessHdlr revealSelf = new SuccessHdlr(
        js => {
            SceneMgr.HideCurtain();
        }
    );

    /// <summary>
    /// The lambda captures code and passes it, with the deserialized cycle, to the table, so each
    /// factory call serves one side action.
    /// </summary>
    public static SuccessHdlr sideAction( int code ) {
        SuccessHdlr h = new SuccessHdlr(
            js => {
                CycleResultWrapper wrapper = Utils.deserialize<CycleResultWrapper>(js);
                Table.i.ProcessSideAction(code, wrapper.resultBody.cycle);
            }
        );
        return h;
    }

    /// <summary>
    /// Used while the table is already showing. It clears the cycle history and plays the timeline
    /// directly, without touching the overlay stack.
    /// </summary>
    public static SuccessHdlr replayFromInsideTable(ReplayDirector replayDir) {
        SuccessHdlr h = new SuccessHdlr(
            js => {
                SceneMgr.HideCurtain();
                TimelineResultWrapper wrapper = Utils.deserialize<TimelineResultWrapper>(js);
                // we're setting this here and using it to return to MatchSelector, if there's no error
                Table.foreignReplayDir = replayDir;
                Table.i.ClearAllCycleHistory();
                Table.i.frame.camplay = false;
                Table.i.PlayTimeline(wrapper.resultBody);
            }
        );
        return h;
    }

    /// <summary>
    /// Coming from another scene, the table is pushed as an overlay on top of that scene instead of
    /// replacing the stack; the history is cleared and the table marked dirty first.
    /// </summary>
    public static SuccessHdlr replayFromOutsideTable(ReplayDirector replayDir) {
        SuccessHdlr h = new SuccessHdlr(
            js => {
                SceneMgr.HideCurtain();
                TimelineResultWrapper wrapper = Utils.deserialize<TimelineResultWrapper>(js);
                // we're setting this here and using it to return to MatchSelector, if there's no error
                Table.foreignReplayDir = replayDir;
                Table.i.ClearAllCycleHistory();
                Table.i.dirty = true; // dirty to re-init the memory cache. Because we come from outside, this does not dirty anything that's not already dirty.
                Table.i.frame.camplay = false;
                SceneMgr.ShowTable(wrapper.resultBody, true);
            }
        );
        return h;
    }

    /// <summary>
    /// Ignores the response and just runs d, for callers that only need a success signal.
    /// </summary>
    public static SuccessHdlr doDelegate( AfterSuccess d) {
        SuccessHdlr h = new SuccessHdlr(js => {
            d();
        });
        return h;
    }

    public static SuccessHdlr showLobby(bool asOverlay = false, bool showInterstitials = false) {
        SuccessHdlr h = new SuccessHdlr(
            js => {
                // The __type hint name lets the reader build the concrete types named in the JSON
                // while reading the envelope and its interSets.
                JsonReaderSettings jrSettings = new JsonReaderSettings();
                jrSettings.TypeHintName = "__type";
                JsonReader jr = new JsonReader(js, jrSettings);
                WrappedOuterBody outer = jr.Deserialize<WrappedOuterBody>();
                WrappedInnerBody inner = outer.resultBody;

                // interstitial handling from lobby
                if (showInterstitials && inner.interSets != null && inner.interSets.Length > 0) {
            		// When interstitials are wanted and present, the series is shown first and the
            		// lobby opens only from its completion callback; otherwise the lobby opens at
            		// once by the same rule.
            		MsgSeries builder = (MsgSeries) MessageForm.GetBuilder(MessageType.interstitialSeries, "{}");
					MessageForm.ShowMessageForm (builder.MakeMessageForm (
                            0,
					        asOverlay && SceneMgr.CurrentDepth() > 0, // Lobby is called both as overlay to or replacement of the Match Selector. Depends on the context.
					    inner.interSets,
						() => {
                            // As an overlay the lobby is added over the current scene; otherwise
                            // the overlay stack is emptied before the lobby replaces the current
                            // message.
                            if (asOverlay) {
                                MessageForm.AddMsg((int) MessageType.lobby, outer.resultBody.msgJson);
                            } else {
                                SceneMgr.RemoveAllOverlays();
                                MessageForm.ReplaceMsg((int) MessageType.lobby, outer.resultBody.msgJson);
                            }
                        }),
                        null, true
					);
                } else {
                    if (asOverlay) {
                        MessageForm.AddMsg((int) MessageType.lobby, outer.resultBody.msgJson);
                    } else {
                        SceneMgr.RemoveAllOverlays();
                        MessageForm.ReplaceMsg((int) MessageType.lobby, outer.resultBody.msgJson);
                    }
                }
            }
        );
        return h;
    }

    public static SuccessHdlr userStateToMatchSelectorOrLobby(bool clear = false, bool honorInvites = false) {
        SuccessHdlr h = new SuccessHdlr(
            js => {
                JsonReaderSettings jrSettings = new JsonReaderSettings();
                jrSettings.TypeHintName = "__type";
                JsonReader jr = new JsonReader(js, jrSettings);
                // User data, settings and the prize calculator setup are applied before the next
                // scene is chosen, so that scene sees them.
                UserStateResult usr = jr.Deserialize<UserStateResult>();
                UserStateBody body = usr.resultBody;
                User.Update(body.userData, body.userSettings, false); // do NOT resume here; this is always part of logging in
                PrizeCalculator.setup = body.prizeCalculatorSetup;

                // Pending invites win only when honorInvites is set: openInviteCount 2 with
                // honorInvites false still goes to the match selector. The invite branch does not
                // hide the curtain.
                if (body.openInviteCount > 0 && honorInvites) {
                    if (clear) SceneMgr.RemoveAllOverlays();
                    Singleton<Dispatcher>.i.Lobby(true);
                } else {
                    SceneMgr.HideCurtain();
                    // Any interstitials play first, and the match selector opens from their
                    // completion callback; clear decides between replacing an emptied stack and
                    // adding on top.
                    if (body.interSets != null && body.interSets.Length > 0) {
                        MsgSeries builder = (MsgSeries)MessageForm.GetBuilder(MessageType.interstitialSeries, "{}");
                        MessageForm.ShowMessageForm(
                            builder.MakeMessageForm(
                                0, true,
                                body.interSets,
                                () => {
                                    if (clear) {
                                        Debug.Log("First REMOVE ALl OVERLAYS");
                                        SceneMgr.RemoveAllOverlays();
                                        MessageForm.ReplaceMsg((int)MessageType.matchSelector, MsgNewMatchFormsBuilder.initialJson());
                                    } else {
                                        MessageForm.AddMsg((int)MessageType.matchSelector, MsgNewMatchFormsBuilder.initialJson());
                                    }
                                }
                            ),
                            null, true
                        );
                    } else {
                        if (clear) {
                            Debug.Log("Second REMOVE ALl OVERLAYS");
                            SceneMgr.RemoveAllOverlays();
                            MessageForm.ReplaceMsg((int)MessageType.matchSelector, MsgNewMatchFormsBuilder.initialJson());
                        } else {
                            MessageForm.AddMsg((int)MessageType.matchSelector, MsgNewMatchFormsBuilder.initialJson());
                        }
                    }
                }
            }
        );
        return h;
    }

    /// <summary>
    /// Applies the same user-state update as above, then lowers the curtain and opens a standalone
    /// store instead of the match selector.
    /// </summary>
    public static SuccessHdlr userStateToStore() {
        SuccessHdlr h = new SuccessHdlr(
            js => {
                JsonReaderSettings jrSettings = new JsonReaderSettings();
                jrSettings.TypeHintName = "__type";
                JsonReader jr = new JsonReader(js, jrSettings);
                UserStateResult usr = jr.Deserialize<UserStateResult>();
                UserStateBody body = usr.resultBody;
                User.Update(body.userData, body.userSettings, false); // do NOT resume here; this is always part of logging in
                PrizeCalculator.setup = body.prizeCalculatorSetup;

                SceneMgr.HideCurtain();
                MsgStore.MakeStandaloneStore();
            }
        );
        return h;
    }

    // classes to wrap json response
    // msg body
    public class WrappedInnerBody {
        public int code { get; set; }
        public string msgJson { get; set; }
		/// <summary>
		/// Interstitial sets sent with the result; showLobby shows them only when the array is
		/// non-null and non-empty.
		/// </summary>
		public InterstitialSet[] interSets;
    }

    public class WrappedOuterBody {
        /// <summary>
        /// The response envelope: resultCode plus an inner body whose msgJson is a further JSON
        /// string for the message forms.
        /// </summary>
        public int resultCode { get; set; }
        public WrappedInnerBody resultBody { get; set; }
    }

    public class DirectOuterBody {
        public int resultCode { get; set; }
        /// <summary>
        /// A variant envelope whose resultBody is a plain string rather than an inner object.
        /// </summary>
        public string resultBody { get; set; }
    }
}
