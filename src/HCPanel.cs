/*
 * Wraps a plain PanelElement and offers four presets that stack layout configers and an image
 * default onto that one panel and return it. Calling more than one preset on the same wrapper
 * applies both sets in call order.
 */
using System.Collections.Generic;

public class HCPanel {

	public PanelElement panel { get; protected set; }

	public HCPanel(string name, Element parent) {
		panel = PanelElement.Make(name, parent);
	}

	public PanelElement Vertical() {
		panel.Configure(new List<Configer>[] {
			Configurations.verticalNoForce,
			Configurations.verticalChildAlignUpperCenter,
			Configurations.noVerticalPaddingSpacing,
		})
		.Configure(new string[] {
			"noImage",
		});
		return panel;
	}

	public PanelElement Horizontal() {
		panel.Configure(new List<Configer>[] {
				Configurations.horizontalNoForce,
				Configurations.horizontalChildAlignUpperCenter,
				Configurations.noHorizontalPaddingSpacing,
			})
			.Configure(new string[] {
				"noImage",
			});
		return panel;
	}

	public PanelElement Button() {
		panel.Configure(new List<Configer>[] {
				Configurations.normalHorizontalPaddingSpacing,
				Configurations.horizontalNoForceWidth,
				Configurations.horizontalChildAlignMiddleCenter,
			});
		// This preset loads the action button panel image instead of noImage.
		panel.Configure(new string[] {
			Constants.actionButtonPanelImage,
		});
		return panel;
	}
	
	public PanelElement Crowd() {
		// tallVerticalSpacing runs after noVerticalPaddingSpacing, so where both set spacing, the
		// tall value is the one that remains.
		panel.Configure(new List<Configer>[] {
				Configurations.verticalNoForceHeight,
				Configurations.noVerticalPaddingSpacing,
				Configurations.tallVerticalSpacing,
			})
			.Configure(new string[] {
				"noImage",
			});
		return panel;
	}
}
