/*
 * Builds the in-game gold store form and handles the purchase callbacks that follow it.
 * MakeGoldMessageForm adds one row per product that the IAP handler can price and describe,
 * highlights the first pack that covers the player's shortfall, and wires each row's button to
 * start a purchase. The static latestForm holds the most recently built form, so the static
 * Handle* callbacks can close it once a purchase succeeds, fails or cannot start. A successful
 * purchase is reported to the server through Api.Store. The id helpers read pack size and cohort
 * from a product id's prefix and trailing letter.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using com.ralvirex.holdemcombat;

public class MsgStore : MessageFormBuilderHC<MsgStoreForm> {
	public int matchTypeId;
	public string seriesId;
	public int casinoFee;
	/// <summary>
	/// Together with casinoFee and the other public fields, this mirrors the keys that
	/// StandaloneJson writes, and is set from that payload.
	/// </summary>
	public float casinoPct;
	public bool standalone;

	/// <summary>
	/// Set only after a form is fully built. It stays set after the form closes, so the callbacks
	/// may cancel or confirm a form that was already dismissed.
	/// </summary>
	public static MsgStoreForm latestForm = null;

	public int price { get; set; }
	
	public override MessageForm MakeMessageForm() {
		return MakeGoldMessageForm();
	}
	
	public static string StandaloneJson() {
		// The doubled braces are string.Format escapes for literal JSON braces. This store has no
		// match, so matchTypeId and price are 0 and seriesId is empty, while casinoFee and
		// casinoPct come from the global settings.
		return string.Format("{{\"matchTypeId\": \"{0}\", \"price\": \"{1}\", \"seriesId\": \"{2}\", \"casinoFee\": \"{3}\", \"casinoPct\": \"{4}\", \"standalone\": true }}",
			0.ToString(),
			0.ToString(),
			"",
			User.gs.casinoFee.ToString(), User.gs.casinoPct.ToString()
		);
	}
	
	public static void MakeStandaloneStore() {
		MessageForm.AddMsg((int)MessageType.store, StandaloneJson());
	}

	protected MessageForm MakeGoldMessageForm() {
		try {
			Element tbl = BuildBase("Store", User.gs.storeTitle);
			form.bldr = this;
				
			int numMostPopular = 0;
		
			// This is the gold the player still lacks for the current price, clamped at 0. For
			// example, a price of 700 with a balance of 200 gives 500, and a balance of 900 gives
			// 0.
			int gpNeeded = Mathf.Max(0, price - User.data.goldBalanceNonNeg);
			foreach (string baseId in Constants.allProductIds) {
				string fullId = baseId + User.data.priceCohortString;
				Product product = THS.i.iapHandler.GetProduct(fullId);
				string priceStr = product != null ? product.metadata.localizedPriceString : string.Empty;
				string desc = product != null ? product.metadata.localizedDescription : string.Empty;
				if (product != null && priceStr != null && priceStr != string.Empty && desc != null && desc != string.Empty) {
					// Every pack whose size covers the shortfall is flagged on its row. Because
					// numMostPopular counts these in allProductIds order, only the first
					// qualifying pack is coloured and titled below. When gpNeeded is 0, as in the
					// standalone store, the first listed product gets the highlight.
					bool mostPopular = (quantityFromId(fullId) >= gpNeeded);
					if (mostPopular) { ++numMostPopular; }

					float currentXpBonus = User.data.TotalStoreFactor();
					// Only a store factor above 1 adds coins. For example, a 1000 pack with factor
					// 1.25 gets round(1000 × 0.25) = 250 bonus coins.
					int bonusCoins = currentXpBonus > 1 ? Mathf.RoundToInt((float) quantityFromId(fullId) * (currentXpBonus - 1f)) : 0;
					string extraCoinsStr = bonusCoins > 0 ? "\nPlus " + Utils.FormatPositiveNumber(bonusCoins) + " Extra Coins FREE" : string.Empty;
					int preCoins = quantityFromId(fullId) + bonusCoins;

					// Give it body
					string fullDesc = desc + extraCoinsStr;

					// Color body
					string bodyStr = numMostPopular == 1 ?
 						Constants.mostPopularColor + fullDesc + "</color>" : fullDesc;

					string idStr = string.Empty;
					string titleStr = numMostPopular == 1 ? Constants.mostPopularSizeStr : string.Empty;
					string priceStrPopularized = numMostPopular == 1 ? Constants.mostPopularColor + priceStr + "</color>" : priceStr;

					// Each row's delegate captures this id, so its button buys its own product.
					string fullPidCopy = fullId;
					UnityAction redirect =
						delegate() {
							// Taps are ignored while the curtain is up. needCurtain is set before
							// BuyProduct so the form knows a curtain is expected during the
							// purchase.
							if (SceneMgr.curtainUp) { return; } // so we don't press multiple times before curtain is all the way up
							form.needCurtain = true;
							THS.i.iapHandler.BuyProduct(fullPidCopy);
						};
					string tuned = appendTag(fullId, "Buy Now");
					string btnText = numMostPopular == 1 ? Constants.mostPopularColor + tuned + "</color>" : tuned;
					new StoreRow(fullId, tbl, bodyStr + idStr, priceStrPopularized, btnText, redirect, mostPopular);
				}
				else {
					if (User.gs.logUnibillerProblems) { Log.Debug("No product found in IAP with fullPid " + fullId, false); }
				}
			}
			if (numMostPopular <= 0) {
				if (User.gs.logUnibillerProblems) { Log.ErrorServer("No items shown on store page when user had price cohort of " + User.data.priceCohort); }
			}
			AddActionButton("Back", () => { form.DoCancel(); });
			Configure(form.DoCancel);
			SingletonSerialize<WindowAdorner>.i.Adopt(window.gameObject, "formSet");
			AttachVerticalScrollbar();
			latestForm = form;
			return form;
		}
		catch (Exception e) {
			// If building fails partway, the half-built form object is destroyed before the
			// exception goes on to the caller.
			if (formGO != null) { UnityEngine.Object.Destroy(formGO); }
			throw e;
		}
	}
	
	// Handle IAP purchase
	public static void HandlePurchase(Product item) {
		DoGoldBuy(item);
	}

	// Handle IAP non-purchase
	public static void HandleNonPurchase(Product item, PurchaseFailureReason failureReason) {
		// The form is closed for every failure reason. Only failures other than a user cancel are
		// logged, and only when the logging setting is on.
		if (latestForm != null) { latestForm.DoCancel(); // clicked away
			if (failureReason != PurchaseFailureReason.UserCancelled) {
				if (User.gs.logUnibillerProblems) { Log.InfoServer("MsgStore received HandleNonPurchase. Reason was " + failureReason.ToString()); }
		} }
		else {
			if (failureReason != PurchaseFailureReason.UserCancelled) {
				if (User.gs.logUnibillerProblems) { Log.InfoServer("MsgStore received HandleNonPurchase from IAP, but latestForm is null. Reason was " + failureReason.ToString()); }
		} }
	}

	// Handle cant-purchase
	public static void HandleCantPurchase(string reason) {
		if (latestForm != null) { latestForm.DoCancel(); // curtain not needed, since will likely just return to last page
			if (User.gs.logUnibillerProblems) { Log.InfoServer("MsgStore received HandleCantPurchase. Reason was " + reason); }
		}
		else {
			if (User.gs.logUnibillerProblems) { Log.InfoServer("MsgStore received HandleCantPurchase from IAP, but latestForm is null. Reason was " + reason); }
		}
	}

	protected static void DoGoldBuy(Product item) {
		// The curtain raised for the purchase is cleared first, on both the null and non-null
		// paths.
		if (latestForm != null) { latestForm.needCurtain = false; }
		SceneMgr.HideCurtain();

		if (item == null) {
			if (User.gs.logUnibillerProblems) { Log.DebugServer("MsgStoreForm.DoGoldBuy on a null item"); }
			if (latestForm != null) { latestForm.DoCancel(); }
		}
		else {
			string fullId = item.definition.id;
			string protoId = idNormalized(fullId);
			double localPriceActual = (double) item.metadata.localizedPrice;
			string isoCurrencyCode = item.metadata.isoCurrencyCode;
			// The pack size is read from the normalized id, so cohort suffixes do not change it.
			float factor = quantityFromId(protoId);

			int storeId = 0;

			// Make sure to calculate qty net of bonus
			float quantity = 1f;
			foreach (BonusRecap br in User.data.bonusRecaps) { quantity *= br.bonus.TotalStoreFactor(); }
			// The pack size is multiplied by every bonus recap's store factor. For example, a 1000
			// pack with factors 1.5 and 1.2 gives round(1000 × 1.8) = 1800.
			int quantityNet = Mathf.RoundToInt(factor * quantity);

			string uniqueTxnIdStr = User.data.userId + Utils.NowMillis().ToString();

			// The server call runs as a coroutine, and the form is confirmed right away without
			// waiting for its result. A silent failure leaves no visible error.
			THS.i.StartCoroutine(Api.Store(fullId, storeId, quantityNet, localPriceActual, isoCurrencyCode, Success.storeConfirmation, Failure.failSilently));
			if (latestForm != null) { latestForm.DoOkay(); }
		}
	}
	
	public static int quantityFromId(string id) {
		// Prefixes overlap, because the 10000 id also starts with the 1000 and 100 prefixes, so
		// the longest is tested first. Any unmatched id, or the smallest one, yields 100.
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack10000")) { return 10000; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack1000")) { return 1000; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack500")) { return 500; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack100")) { return 100; }
		return 100;
	}

	/// <summary>
	/// Uses the same longest-first prefix order as quantityFromId. Ids matching no listed prefix
	/// get baseTerm unchanged.
	/// </summary>
	public static string appendTag(string id, string baseTerm) {
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack10000")) { return baseTerm + User.gs.priceTag10000; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack1000")) { return baseTerm + User.gs.priceTag1000; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack100")) { return baseTerm + User.gs.priceTag100; }
		return baseTerm;
	}
		
	// Need to be able to map e.g. "com.ralvirex.holdemcombat.goldpack100b" to "com.ralvirex.holdemcombat.goldpack100"
	public static string idNormalized(string id) {
		// Longest prefix first, as in quantityFromId. An id matching no prefix is returned as it
		// is.
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack10000")) { return "com.ralvirex.holdemcombat.goldpack10000"; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack1000")) { return "com.ralvirex.holdemcombat.goldpack1000"; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack500")) { return "com.ralvirex.holdemcombat.goldpack500"; }
		if (id.StartsWith("com.ralvirex.holdemcombat.goldpack100")) { return "com.ralvirex.holdemcombat.goldpack100"; }
		return id;
	}
	
	public static int cohortFromId(string id) { // 2=b, 3=c, 4=d, 5=e	
		// Only the final character is checked. For example, an id ending in "c" gives 3, and any
		// other ending gives -1.
		if (id.EndsWith("b")) { return 2; }
		if (id.EndsWith("c")) { return 3; }
		if (id.EndsWith("d")) { return 4; }
		if (id.EndsWith("e")) { return 5; }
		return -1; // -1 = Cohort A
	}
}
