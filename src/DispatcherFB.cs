using UnityEngine;
using Facebook.Unity;
using JsonFx.Json;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Facebook flows: recruiting, login, sharing and invites. Each waits for the launcher to reach
/// Ready and then handles errors and lower the curtain itself.
/// </summary>
public class DispatcherFB : Singleton<DispatcherFB> {

    public IEnumerator Recruit() {

        // Waits in half-second steps, up to recruitWaitSeconds, for the launcher to be Ready.
        float beginTime = 0;
        yield return new WaitForSeconds(0.5F);

        while (!Config.onEditor && !THS.i.launcher.CurrStateIs(LaunchStates.Ready)) {
            beginTime += .5F;
            if (beginTime < Config.recruitWaitSeconds) {
                yield return new WaitForSeconds(.5F);
            } else {
                break;
            }
        }

        if (!Config.onEditor && !FB.IsLoggedIn) {
            // trying to recruit when you're not logged in! bail.
            SceneMgr.HideCurtain();
            MessageForm.ShowSystemMessage(User.userStrings.fbTroubleGiveUpMsgString);
            yield break;
        }

        // In the editor, Facebook is skipped and the fixed test invitees are sent to the server.
        if (Config.onEditor) {
            THS.i.StartCoroutine(Api.Recruit(Invitee.testUsers, Success.doDelegate(() => { Dispatcher.i.Lobby(true); } ), Failure.msgAndRetryLobby));
        } else {

            // even if we ARE logged in, try in a safe way in case we're silently having trouble invoking the dang facebook
            // web service. in this event, bail -- and tell user to try later.
            try {
                FB.AppRequest(
                    message: User.gs.recruitFbMsg, 
                    title:   User.gs.recruitFbTitle,
                    callback: (response) => {
                        if (!String.IsNullOrEmpty(response.Error)) {
                            Log.ErrorServer("In Dispatcher.Recruit. We came back with a Facebook error: " + response.Error);
                            SceneMgr.HideCurtain();
                            Launch.EnsureFB();
                            MessageForm.ShowSystemMessage(User.userStrings.fbTroubleGiveUpMsgString);
                        } else if (!response.Cancelled && response.To != null) {

                            var selected = new List<Invitee>();
                            // ok, fb just gave us a list of users.
                            // prepare invitees for an http service call.
                            // still a list of ids
                            foreach (string toId in response.To) {
                                // Each request id is paired with its recipient, for example
                                // request R to user 7 becomes "R_7", so every invitee has its own
                                // key.
                                selected.Add(new Invitee(toId, response.RequestID + "_" + toId)); 
                            }
                            // retell the web service about users we are recruiting
                            if (selected.Count > 0) { 
                                THS.i.StartCoroutine(Api.Recruit(selected.ToArray(), Success.doDelegate(() => { Dispatcher.i.Lobby(true); } ), Failure.msgAndRetryLobby));
                            }
                        } else {
                            // they might have cancelled... bail out.
                            SceneMgr.HideCurtain();
                        }
                    }
                );
            } catch (Exception e) {
                Log.ErrorServer("In Dispatcher.Recruit, we caught an exception: " + e.Message);
                SceneMgr.HideCurtain();
                Launch.EnsureFB();
                MessageForm.ShowSystemMessage(User.userStrings.fbTroubleGiveUpMsgString);
            }// trry catch
        } // else
    } // Recruit()

    public IEnumerator FbLogin(AfterMsg after) {
        float loginStartTime = 0;
        yield return new WaitForSeconds(0.5F);

        // Unlike the other flows this wait also applies in the editor, so the launcher has to
        // reach Ready there as well.
        while (!THS.i.launcher.CurrStateIs(LaunchStates.Ready)) {
            loginStartTime += .5F;
            if (loginStartTime < Config.recruitWaitSeconds) {
                yield return new WaitForSeconds(.5F);
            } else {
                break;
            }
        }

        // The curtain comes down before the login check, so both the failure message and the after
        // callback run without it.
        SceneMgr.HideCurtain();
        if (!FB.IsLoggedIn) {
            // Users who have never connected get a first-time message; users who already have a
            // player id get the trouble message.
            string msg = User.HasPlayerId() ? User.userStrings.fbTroubleGiveUpMsgString
                                   : User.userStrings.fbFirstConnectGiveUpMsgString;
            MessageForm.ShowSystemMessage(msg, after);
            yield break;
        }
        if (!Config.onEditor) {
            HandleFacebookLogin();
        }
        if (after != null) {
            after();
        }
    }// FbLogin

    public void HandleFacebookLogin() {
        // Runs asynchronously; FbLogin calls after() without waiting for this result.
        FB.API("/me?fields=id,first_name,last_name,gender", HttpMethod.GET, (IGraphResult result) => {
            try {
                if (result.Error != null) {
                    return;
                }
                if (result.ResultDictionary == null) {
                    return;
                }

                string firstName = string.Empty;
                string lastName = string.Empty;
                string gender = string.Empty;
                string fbId = string.Empty;

                // avoid exception on not getting properly what we suspect to be the correct key. 
                try {
                    fbId = AccessToken.CurrentAccessToken.UserId;
                    firstName = result.ResultDictionary["first_name"].ToString();
                    lastName = result.ResultDictionary["last_name"].ToString();
                    gender = result.ResultDictionary["gender"].ToString();
                } catch (Exception) {
                    firstName = string.Empty;
                    lastName = string.Empty;
                    gender = string.Empty;
                    fbId = string.Empty;
                }

                User.data.fbId = fbId;
                User.data.firstName = firstName;
                User.data.lastName = lastName;

                THS.i.StartCoroutine(Api.FacebookLogin(fbId, firstName, lastName, gender, Success.noAction, Failure.failSilently));

            } catch (System.Exception e) {
                Log.DebugServer("In HandleFacebookLogin, we caught an exception: " + e.Message);
            }//
        } // <- handler lambda for same
        );
    }

    public IEnumerator DoShare(int shareId, string shareMsg) {
        float shareBeginTime = 0;
        yield return new WaitForSeconds(0.5F);

        while (!Config.onEditor && !THS.i.launcher.CurrStateIs(LaunchStates.Ready)) {
            shareBeginTime += .5F;
            if (shareBeginTime < Config.recruitWaitSeconds) {
                yield return new WaitForSeconds(.5F);
            } else {
                break;
            }
        }

        if (!Config.onEditor && !FB.IsLoggedIn) { // bail 
            SceneMgr.HideCurtain();
            MessageForm.ShowSystemMessage(User.userStrings.fbTroubleGiveUpMsgString);
            yield break;
        }


        if (Config.onEditor) 
        {
           THS.i.StartCoroutine(Api.DoShare(shareId, Success.doDelegate(() => { Dispatcher.i.Lobby(true); }), Failure.msgAndRetryLobby));
        } else {
            // even if we ARE logged in, try in a safe way in case we're silently having trouble invoking the dang facebook
            // web service. in this event, bail -- and tell user to try later.
            try {
            // Only the share callback and the catch report failures; a cancel or error in the
            // callback does nothing beyond the curtain drop below.
            FB.ShareLink(new Uri("http://www.cardgame.example/"), shareMsg, User.gs.shareContentDescription, 
                         new Uri(Config.serverAddress + User.gs.sharePhotoUrl), 
                         (IShareResult result) => {
                if (result.Cancelled || !String.IsNullOrEmpty(result.Error)) {
                    // we bail
                } else {
                        THS.i.StartCoroutine(Api.DoShare(shareId, Success.doDelegate(() => { Dispatcher.i.Lobby(true); }), Failure.msgAndRetryLobby));
                }

            });// share.ShareLink

            } catch (Exception e) {
                Log.ErrorServer("In Dispatcher.DoShare, we caught an exception: " + e.Message);
                SceneMgr.HideCurtain();
                Launch.EnsureFB();
                MessageForm.ShowSystemMessage(User.userStrings.fbTroubleGiveUpMsgString);
            }// trry catch
        } // else
        // Runs right after ShareLink returns, before the share callback, so the curtain is already
        // down when the server call for the share starts.
        SceneMgr.HideCurtain();
    } // DoShare()

    public IEnumerator Invite(Series series, SeriesPlayer player) {
        float beginTime = 0;
        yield return new WaitForSeconds(0.5F);

        while (!Config.onEditor && !THS.i.launcher.CurrStateIs(LaunchStates.Ready)) {
            beginTime += .5F;
            if (beginTime < Config.recruitWaitSeconds) {
                yield return new WaitForSeconds(.5F);
            } else {
                break;
            }
        }

        if (!Config.onEditor && !FB.IsLoggedIn) { // bail 
            SceneMgr.HideCurtain();
            MessageForm.ShowSystemMessage(User.userStrings.fbTroubleTryFromLobby);
            yield break;
        }

        // In the editor no invite is sent and the flow goes straight to the lobby.
        if (Config.onEditor) {
            Dispatcher.i.Lobby(true);
        } else {
            // even if we ARE logged in, try in a safe way in case we're silently having trouble invoking the dang facebook
            // web service. in this event, bail -- and tell user to try later.
            try {
                FB.AppRequest(
                    message: User.gs.inviteFbMsg, 
                    title:   User.gs.inviteFbTitle,
                    data:    PrivateInvite.MakeJs(series, player),
                    callback: (response) => {
                        // Success and cancel both just lower the curtain; nothing is told to the
                        // server here.
                        if (!String.IsNullOrEmpty(response.Error)) {
                            Log.ErrorServer("In DispatcherFB.Invite. We came back with a Facebook error: " + response.Error);
                            SceneMgr.HideCurtain();
                            Launch.EnsureFB();
                            MessageForm.ShowSystemMessage(User.userStrings.fbTroubleTryFromLobby);
                        } else {
                            // they might have cancelled... bail out.
                            SceneMgr.HideCurtain();
                        }
                    }
                );
            } catch (Exception e) {
                Log.ErrorServer("In DispatcherFB.Invite, we caught an exception: " + e.Message);
                SceneMgr.HideCurtain();
                Launch.EnsureFB();
                MessageForm.ShowSystemMessage(User.userStrings.fbTroubleTryFromLobby);
            }// trry catch
        } // else
    } // Invite()


} // class DispatcherFB()
