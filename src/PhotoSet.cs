/*
 * Loads player profile pictures from the Facebook Graph picture endpoint as 75×75 sprites and
 * keeps up to 25 of them in an LRU cache. RequestPhoto answers from the cache at once when it can.
 * Otherwise it queues the handler under the id in requestedPhotos, and only the first request for
 * an id starts a download, so requests made at the same time share one fetch. GetPhoto first gets
 * the image URL as JSON, then downloads the image, caches it, calls every queued handler and
 * clears the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

using com.ralvirex.holdemcombat;

public class PhotoSet {
	public static LRUCache<string, Sprite> currentPhotos = new LRUCache<string, Sprite>(25);
	public static Dictionary<string, List<PhotoHdlr>> requestedPhotos = new Dictionary<string, List<PhotoHdlr>>();
	/// <summary>
	/// This does-nothing handler is used by the preload methods, which only want the cache filled.
	/// </summary>
	public static PhotoHdlr NoOp = delegate (string fbId, Sprite photo) { return; };

	// External API
	public static void RequestPhoto(string fbId, PhotoHdlr hdlr) {
		// Empty ids are ignored, and the handler is never called for them.
		if (fbId != string.Empty) {
			Sprite sprite;
			if (currentPhotos.TryGetValue(fbId, out sprite)) { hdlr(fbId, sprite); }
			else {
				List<PhotoHdlr> hdlrList = null;
				if (requestedPhotos.TryGetValue(fbId, out hdlrList)) { hdlrList.Add(hdlr); }
				else {
					hdlrList = new List<PhotoHdlr>(); hdlrList.Add(hdlr);
					requestedPhotos.Add(fbId, hdlrList);
					THS.i.StartCoroutine(GetPhoto(fbId));
				}
			}
		}
	}
	
	// Preload newsfeed photos
	public static void PreloadPhotos(string[] fbIds) {
		foreach (string fbId in fbIds) { RequestPhoto(fbId, NoOp); }
	}
 	public static void PreloadPhotos(NewsWrapper[] nws) {
		foreach (NewsWrapper nw in nws) { if (nw.news.aboutFbId != string.Empty) { RequestPhoto(nw.news.aboutFbId, NoOp); } }
	}
	
	// Internal methods
	protected static IEnumerator GetPhoto(string fbId) {
		// With redirect=false the endpoint returns JSON that describes the picture, not the image
		// itself, so a second request follows.
		string url = string.Format("https://graph.facebook.com/v2.6/{0}/picture?width=" + 75 + "&height=" + 75 + "&redirect=false", fbId);
		WWW loader = new WWW(url);
		using (loader) {
			if (!loader.isDone) { yield return loader; }
			FbPhotoWrapper phw = JsonReader.Deserialize<FbPhotoWrapper>(loader.text);
			if (phw != null && phw.data != null && phw.data.url != null && phw.data.url != string.Empty) {
				if (!phw.data.is_silhouette) {
					loader = new WWW(phw.data.url);
					if (!loader.isDone) { yield return loader; }
					if (string.IsNullOrEmpty(loader.error)) {
						try {
							// The rect matches the requested 75×75 size, and the pivot sits at the
							// lower-left corner.
							Sprite newSprite = Sprite.Create(loader.texture, new Rect(0, 0, 75, 75), Vector2.zero);
							currentPhotos.Set(fbId, newSprite);
							List<PhotoHdlr> hdlrs = null;
							if (requestedPhotos.TryGetValue(fbId, out hdlrs)) { foreach(PhotoHdlr hdlr in hdlrs) { hdlr(fbId, newSprite); } }
						}
						catch (Exception e) { Log.Debug("Could not make the photo for " + fbId + ": " + e.Message); }
					}
					loader.Dispose();
					// The pending entry is removed even when the download or sprite creation
					// failed. In that case the handlers are not called, and a later request starts
					// a new fetch.
					requestedPhotos.Remove(fbId);
				}
				else { Log.Debug("Received silhouette photo for " + fbId); }
			}
			else { 
				Log.Debug("Bad photo request. Will remove so it could be requested again later, if desired. fbId " + fbId);
				requestedPhotos.Remove(fbId);
			}
		}
	}
}
