/*
 * Shows an offer overlay for one seat and acts on the player's answer. Show builds the three text
 * elements once, fills them and the yes/no labels from the offer, pauses the main executor, clears
 * the side executor and shows that seat's knob. DoYes queues a serial chain on the side executor
 * (hide knobs, optional minigame, submit side action), while DoNo clears side work and resumes the
 * main executor.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class OfferManager : MonoBehaviour
{
  public GameObject offerList;
  public TMPro.TextMeshProUGUI yes;
  public TMPro.TextMeshProUGUI no;

  protected Element elem = null;

  protected TextElement title = null;

  protected TextElement body = null;

  protected TextElement footnote = null;

  protected bool initialized = false;

  protected GeMakeOffer offer;

  protected void Init() {
    // Building only once keeps repeated Show calls from adding another Element component each
    // time.
    if(!initialized) {
      elem = offerList.gameObject.AddComponent<Element>();

      title = (TextElement)new HCText("Offer Title", elem, string.Empty, 300).text.Configure("overlayTextTitleFont");
      
      body = (TextElement)new HCText("Offer Body", elem, string.Empty, 300).text.Configure("overlayTextModerateFont");
      
      footnote = (TextElement)new HCText("Offer Footnote", elem, string.Empty, 300).text.Configure("overlayTextFootnoteFont");

      initialized = true;
    }
  }

  public void Show(GeMakeOffer offer) {
    this.Init();

    this.offer = offer;

    this.title.text.text = this.offer.title;
    this.body.text.text = this.offer.description;
    this.footnote.text.text = this.offer.footnote;
    this.yes.text = this.offer.yesTerm;
    this.no.text = this.offer.noTerm;

    // Only DoNo resumes the main executor in this class; DoYes leaves it paused.
    Table.i.ex.Pause();
    Table.i.exSide.Clear();

    Table.i.players[this.offer.seat].ShowKnob();

    this.gameObject.SetActive(true);
  }

  public void Hide() {
    this.gameObject.SetActive(false);
  }

  public void DoYes() {
    // Without a prior Show, no offer is set and the answer is ignored.
    if(offer != null) {

      HCRunSerial sSerial = new HCRunSerial("OfferManager Serial Tree");
      sSerial.FollowedBy(new HCActionDelegate("Hide Knobs", () => {
        Table.i.HideAllKnobs();
      }).runner);

      if(this.offer.yesMiniGame != null) {
        sSerial.FollowedBy(
          ((GameEvent)this.offer.yesMiniGame).GetRunnable()
        );
      }

      // Queued last, so it follows knob hiding and any minigame.
      sSerial.FollowedBy(new HCActionDelegate("Submit Action", () => {
        Table.i.SubmitSideAction(this.offer.seat, this.offer.code,
          this.offer.recap, this.offer.cost, this.offer.prize);
      }).runner);

      Table.i.exSide.Add(sSerial);

      Table.i.exSide.Run();

      this.Hide();
    }
  }

  public void DoNo() {
    Table.i.HideAllKnobs();
    Table.i.exSide.Clear();
    this.Hide();
    Table.i.ex.Resume();
  }
}
