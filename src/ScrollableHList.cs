/*
 * Builds a horizontally scrolling strip: an outer vertical panel holds a scroll view panel and a
 * scrollbar, and the scroll view holds the list panel that callers fill through the list property.
 * The ScrollRect is then wired to both the scrollbar and the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollableHList {

	public Element list { get; protected set; }

	public ScrollableHList(Element container) {
		Element panel = new HCPanel("HList Panel", container).Vertical().
			Configure(new List<Configer>[] {
				Configurations.embeddedRowWidth,
				Configurations.compactVerticalPaddingSpacing,
			}).
			Configure(new string[] {
				Constants.panelPhotoScrollableImage,
			});
		Element scrollView = new HCPanel("HList ScrollView", panel).panel.
			Configure(new string[] {
				Constants.scrollViewPhotosImage,
			}).
			Configure(new List<Configer>[] {
				Configurations.hlistViewLayout,
			});
		// Expects the scroll view panel to carry a ScrollRect, which the wiring at the end uses.
		ScrollRect scrollRect = scrollView.gameObject.GetComponent<ScrollRect>();
		list = new HCPanel("HList", scrollView).panel.
			Configure(new List<Configer>[] {
				Configurations.topStretch,
				Configurations.normalHorizontalPaddingSpacing,
				Configurations.preferredFit,
				Configurations.horizontalForceHeight,
				Configurations.horizontalNoForceWidth,
			}).
			Configure(new string[] {
				Constants.photoListImage,
			});
		// The scrollbar is a child of the outer panel, not of the scroll view.
		HorizontalScrollbarElement hscrollbar = (HorizontalScrollbarElement)new HCHorizontalScrollbar(panel).scrollbar.
			Configure(new List<Configer>[] {
				Configurations.hlistScrollbarLayout,
			});

		scrollRect.horizontalScrollbar = hscrollbar.GetScrollbar();
		scrollRect.content = list.gameObject.GetComponent<RectTransform>();
	}
}
