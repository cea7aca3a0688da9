/*
 * Defines a catalogue of small binder objects, each of which writes one value onto a component of
 * a GameObject and adds that component first if it is missing. Every binder implements the nested
 * Binder interface: it reports the component type and value type it expects, and it takes an
 * untyped value through installValue. Most binders derive from Bind<T, V>. They either pass a
 * member name, which SetFieldOrProperty resolves by reflection on every install, or replace
 * installFunc with a lambda that calls the component directly. A few override installValue to act
 * on the GameObject itself, and the two static methods only construct instances so that the closed
 * generic types exist in ahead-of-time builds.
 */
using System;
using UnityEngine;
using System.Reflection;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using FullInspector;


/// <summary>
/// Holds no state of its own and acts as a namespace for the nested binder types. Binders are plain
/// objects and not components, so one instance can be reused on any number of targets.
/// </summary>
public class DataBinder : BaseBehavior<FullInspector.FullSerializerSerializer> {

    //These AOT things are to make sure the Generic instances get created so reflection stuff like FieldInfo.SetValue will
    //have the right type to use.
    public static void DifferentDummyAotReferences() {
		// Each statement builds an instance and throws it away; only the fact that the closed
		// generic type is referenced matters, so adding a new Bind<T, V> combination for
		// reflection use means adding a matching line here.
		new BindComponent<Image>();
		new BindComponent<Button>();
		new BindComponent<LayoutElement>();
		new BindComponent<Text>();
		new BindComponent<Slider>();
		new BindComponent<Toggle>();
		new BindComponent<RectTransform>();
        new BindComponent<ScrollRect>();

		new BindComponent<GridLayoutGroup>();
		new BindComponent<VerticalLayoutGroup>();
		new BindComponent<HorizontalLayoutGroup>();

		new Bind<Component, bool>();
		new Bind<Component, string>();
		new Bind<Image, Sprite>();
		new Bind<Image, Texture2D>();
		new Bind<Image, Color>();
		new Bind<Image, Image.Type>();
		new Bind<Image, bool>();
		new Bind<Transform, Vector3>();
		new Bind<RawImage, Texture2D>();
		new Bind<Button, bool>();
		new Bind<RawImage, Material>();
		new Bind<Button, UnityAction>();
		new Bind<LayoutElement, float>();
		new Bind<LayoutElement, int>();
		new Bind<Button, Selectable.Transition>();
		new Bind<Button, Graphic>();
		new Bind<Button, ColorBlock>();
		new Bind<Button, SpriteState>();
		new Bind<Button, AnimationTriggers>();
		new Bind<Text, string>();
		new Bind<Text, Font>();
		new Bind<Text, FontStyle>();
		new Bind<Text, float>();
		new Bind<Text, int>();
		new Bind<Text, TextAnchor>();
		new Bind<Text, Color>();
		new Bind<TextMeshProUGUI, TextAlignmentOptions>();
		new Bind<TextMeshProUGUI, bool>();
		new Bind<TextMeshProUGUI, Color>();
		new Bind<TextMeshProUGUI, Material>();
		new Bind<TextMeshProUGUI, float>();
		new Bind<TextMeshProUGUI, Vector4>();
		new Bind<TextMeshProUGUI, string>();
		new Bind<TextMeshProUGUI, TextureMappingOptions>();
		new Bind<Slider, Selectable.Transition>();
		new Bind<Slider, Graphic>();
		new Bind<Slider, ColorBlock>();
		new Bind<Slider, SpriteState>();
		new Bind<Slider, AnimationTriggers>();
		new Bind<Slider, Slider.Direction>();
		new Bind<Slider, float>();
		new Bind<Slider, bool>();
		new Bind<Toggle, Selectable.Transition>();
		new Bind<Toggle, UnityEngine.UI.Image>();
		new Bind<Toggle, ColorBlock>();
		new Bind<Toggle, SpriteState>();
		new Bind<Toggle, AnimationTriggers>();
		new Bind<Toggle, UnityEngine.UI.Graphic>();
		new Bind<Toggle, ToggleGroup>();
		new Bind<Toggle, bool>();
		new Bind<Toggle, Selectable.Transition>();
		new Bind<InputField, Selectable.Transition>();
		new Bind<InputField, Image>();
		new Bind<InputField, ColorBlock>();
		new Bind<InputField, SpriteState>();
		new Bind<InputField, AnimationTriggers>();
		new Bind<InputField, Color>();
		new Bind<InputField, int>();
		new Bind<InputField, InputField.ContentType>();
		new Bind<InputField, InputField.InputType>();
		new Bind<InputField, TouchScreenKeyboardType>();
		new Bind<InputField, string>();
		new Bind<ContentSizeFitter, ContentSizeFitter.FitMode>();
		new LayoutChildAlign<LayoutElement>();
		new Bind<LayoutElement, TextAnchor>();
		new LayoutFlexibleHeight<LayoutElement>();
		new Bind<LayoutElement, float>();
		new LayoutFlexibleWidth<LayoutElement>();
		new LayoutMinHeight<LayoutElement>();
		new LayoutMinWidth<LayoutElement>();
		new LayoutPreferredHeight<LayoutElement>();
		new LayoutPreferredWidth<LayoutElement>();
		new LayoutPadding<LayoutElement>();
		new Bind<LayoutElement, RectOffset>();
		new LayoutChildAlign<HorizontalLayoutGroup>();
		new Bind<HorizontalLayoutGroup, TextAnchor>();
		new LayoutPadding<HorizontalLayoutGroup>();
		new Bind<HorizontalLayoutGroup, RectOffset>();
		new LayoutHorVChildForceExpandHeight<HorizontalLayoutGroup>();
		new Bind<HorizontalLayoutGroup, bool>();
		new LayoutHorVChildForceExpandWidth<HorizontalLayoutGroup>();
		new LayoutHorVSpacing<HorizontalLayoutGroup>();
		new Bind<HorizontalLayoutGroup, float>();
		new LayoutChildAlign<VerticalLayoutGroup>();
		new Bind<VerticalLayoutGroup, TextAnchor>();
		new LayoutPadding<VerticalLayoutGroup>();
		new Bind<VerticalLayoutGroup, RectOffset>();
		new LayoutHorVChildForceExpandHeight<VerticalLayoutGroup>();
		new Bind<VerticalLayoutGroup, bool>();
		new LayoutHorVChildForceExpandWidth<VerticalLayoutGroup>();
		new LayoutHorVSpacing<VerticalLayoutGroup>();
		new Bind<VerticalLayoutGroup, float>();
		new LayoutChildAlign<GridLayoutGroup>();
		new Bind<GridLayoutGroup, TextAnchor>();
		new LayoutFlexibleHeight<GridLayoutGroup>();
		new Bind<GridLayoutGroup, float>();
		new LayoutFlexibleWidth<GridLayoutGroup>();
		new LayoutMinHeight<GridLayoutGroup>();
		new LayoutMinWidth<GridLayoutGroup>();
		new LayoutPreferredHeight<GridLayoutGroup>();
		new LayoutPreferredWidth<GridLayoutGroup>();
		new LayoutPadding<GridLayoutGroup>();
		new Bind<GridLayoutGroup, RectOffset>();
		new Bind<GridLayoutGroup, Vector2>();
		new Bind<GridLayoutGroup, GridLayoutGroup.Axis>();
		new Bind<GridLayoutGroup, GridLayoutGroup.Corner>();
		new Bind<Scrollbar, Scrollbar.Direction>();
		new Bind<Scrollbar, float>();
		new Bind<ScrollRect, bool>();
		new Bind<Mask, bool>();
		new Bind<RectTransform, Vector2>();
		new Bind<RectTransform, System.Object>();
     }
	/// <summary>
	/// Constructs the non-generic subclasses in the same way, which also forces their generic
	/// bases, such as LayoutPadding&lt;HorizontalLayoutGroup&gt;, to be instantiated. Each
	/// constructor runs and builds its installFunc closure, but nothing is installed on any object.
	/// </summary>
	public static void DummyAotReferences() {
        new LayoutElementChildAlign();
        new LayoutElementFlexibleHeight();
        new LayoutElementFlexibleWidth();
        new LayoutElementMinHeight();
        new LayoutElementMinWidth();
        new LayoutElementPreferredHeight();
        new LayoutElementPreferredWidth();
        new LayoutElementPadding();

        new HorizontalLayoutChildAlign();
        new HorizontalLayoutPadding();
        new HorizontalLayoutSpacing();
        new HorizontalLayoutChildForceExpandHeight();
        new HorizontalLayoutChildForceExpandWidth();
        
        new VerticalLayoutChildAlign();
        new VerticalLayoutPadding();
        new VerticalLayoutSpacing();
        new VerticalLayoutChildForceExpandHeight();
        new VerticalLayoutChildForceExpandWidth();

        new GridLayoutChildAlign();
        new GridLayoutFlexibleHeight();
        new GridLayoutFlexibleWidth();
        new GridLayoutMinHeight();
        new GridLayoutMinWidth();
        new GridLayoutPreferredHeight();
        new GridLayoutPreferredWidth();
        new GridLayoutPadding();
        new GridLayoutSpacing();
        new GridLayoutCellSize();
        new GridLayoutStartAxis();
        new GridLayoutStartCorner();

		new ImageComp();
		new ButtonComp();
		new LayoutElementComp();
		new TextComp();
		new SliderComp();
		new ToggleComp();
		new RectTransformComp();
        new ScrollRectComp();

		new GridLayoutGroupComp();
		new VerticalLayoutGroupComp();
		new HorizontalLayoutGroupComp();
    }

	/// <summary>
	/// Core binder: T is the component type looked up or added on the target, and V is the type the
	/// untyped value is cast to before installFunc receives both.
	/// </summary>
	public class Bind<T, V> : Binder where T : Component {
		/// <summary>
		/// Performs the actual write. It is set either by one of the constructors below or directly
		/// in a subclass constructor; a subclass that uses the parameterless constructor and never
		/// assigns it leaves it null.
		/// </summary>
		protected Installer installFunc;
        /// <summary>
        /// Leaves installFunc null. This constructor is used by subclasses that assign their own
        /// lambda afterwards, and by the AOT methods, which never install anything.
        /// </summary>
        public Bind() {
        }
        /// <summary>
        /// The name is captured by the closure and resolved again on each install, with no cached
        /// PropertyInfo or FieldInfo. For example, new ImageColor() stores "color", and every
        /// install looks up the property "color" on the Image again.
        /// </summary>
        public Bind(string propName) {
			installFunc = (T t, V v) => SetFieldOrProperty(t, v, propName);
		}
        /// <summary>
        /// Lets a caller supply any delegate matching Installer instead of a member name.
        /// </summary>
        public Bind(Installer installFunc) {
			this.installFunc = installFunc;
		}
        public Type getTargetType() {
			return typeof(T);
		}
        public Type getValueType() {
			return typeof(V);
		}
		/// <summary>
		/// Writes v to the public instance property called name, and falls back to a public field
		/// of that name. If the runtime type has neither, the method returns without setting
		/// anything and without raising an error.
		/// </summary>
		protected void SetFieldOrProperty(T t, V v, string name) {
			// The lookup uses the component's runtime type rather than T, so members declared on a
			// subclass of T are found as well. The match is case-sensitive.
			var prop = t.GetType().GetProperty(name);
			try {
				if (prop != null) {
					// The null third argument means no index, which suits ordinary non-indexed
					// properties. A property without a setter or with an incompatible type throws
					// here, and the catch below reports it.
					prop.SetValue(t, v, null);
				} else {
					// Only reached when no property matched, so a property always wins over a
					// field that has the same name.
					var field = t.GetType().GetField(name);
					if(field != null) {
						field.SetValue(t, v);
					}
				}
			} catch (System.Exception e) {
				// Records the member name, whether a property was found and the value's text
				// before rethrowing. The catch covers both the property path and the field path.
				Log.DebugServer("DataBinder failure on " + name + ". Property type " + (prop != null ? prop.Name : "none") + ". V " + (v != null ? v.ToString() : "null"));
				throw e;
			}
		}
        /// <summary>
        /// Entry point used through the Binder interface; subclasses override it. It first makes
        /// sure a T exists on the target, then casts the value and hands both to installFunc.
        /// </summary>
        public virtual void installValue(object value, GameObject target) {
			// Reuses the first existing T on the object. Only when none is present does it add a
			// new one, so repeated installs edit the same component instead of stacking copies.
			var comp = target.GetComponent<T>();
			if (comp == null) {
				comp = target.AddComponent<T>();
			}
			// This check only writes a log line and does not return. Execution continues into the
			// try, where a null installFunc throws on invocation and is logged and rethrown by the
			// catch.
			if (installFunc == null || value == null) {
				Log.DebugServer("oops - missing something with comp name " + comp.GetType().Name + " on target name of " + target.name );
			}
			try {
				// The cast to V happens inside the try. A value of the wrong type raises
				// InvalidCastException, and a null value with a value-type V, such as bool or
				// float, fails to unbox. Both are logged with the component and target names and
				// rethrown to the caller.
				installFunc((T)comp, (V)value);
			} catch (System.Exception e) {
				Log.DebugServer("Exception on comp " + comp.GetType().Name + " on target " + target.name);
				Log.DebugServer(e.Message);
                throw e;
			}
		}
        /// <summary>
        /// Signature shared by every installFunc: the typed component first, then the already cast
        /// value.
        /// </summary>
        public delegate void Installer(T t, V v);
	}
	/// <summary>
	/// Reports T as both the target type and the value type. Its installValue only logs and
	/// installs nothing, so these subclasses mainly serve as type markers and AOT references.
	/// </summary>
	public class BindComponent<T> : Binder where T : Component {
        public BindComponent() {
        }
        public Type getTargetType() {
			return typeof(T);
		}
        public Type getValueType() {
			return typeof(T);
		}
        public virtual void installValue(object value, GameObject target) {
            Log.DebugServer("We're in the BAD installValue!?");
        }
	}
	/// <summary>
	/// Ignores the value entirely. The empty name only sets up an unused closure, because
	/// installValue is overridden.
	/// </summary>
	public class DragHandlerComp : Bind<Component, DragHandler> {
		public DragHandlerComp() : base(string.Empty) {
		}
        public override void installValue(object value, GameObject target) {
			// Adds a new DragHandler on every call without looking for one already present, and
			// skips the base get-or-add step and installFunc.
			target.AddComponent<DragHandler>();
		}
	}

    public class ImageComp : BindComponent<Image> {
    }
	public class ButtonComp : BindComponent<Button> {
    }
	public class LayoutElementComp : BindComponent<LayoutElement> {
    }
	public class TextComp : BindComponent<Text> {
    }
	public class SliderComp : BindComponent<Slider> {
    }
	public class ToggleComp : BindComponent<Toggle> {
    }
	public class RectTransformComp : BindComponent<RectTransform> {
    }
    public class ScrollRectComp : BindComponent<ScrollRect> {
    }
    public class GridLayoutGroupComp : BindComponent<GridLayoutGroup> {
    }
	public class VerticalLayoutGroupComp : BindComponent<VerticalLayoutGroup> {
    }
	public class HorizontalLayoutGroupComp : BindComponent<HorizontalLayoutGroup> {
    }
	/// <summary>
	/// Toggles the whole GameObject rather than a component. The value must be a boxed bool; null
	/// fails the unboxing cast.
	/// </summary>
	public class ObjectActive : Bind<Component, bool> {
		public ObjectActive() : base(string.Empty) {
		}
        /// <summary>
        /// Overrides the base flow, so no Component is fetched or added and no null-value log is
        /// written.
        /// </summary>
        public override void installValue(object value, GameObject target) {
			target.SetActive((bool)value);
		}
	}
	/// <summary>
	/// Uses the parameterless constructor because it calls a method, not a member, and so needs no
	/// name.
	/// </summary>
	public class AnimatorTrigger : Bind<global::UnityEngine.Animator, string> {
        public AnimatorTrigger() {
			// SetTrigger takes the value as the trigger parameter's name. Through installValue, an
			// Animator is added to the target if it has none.
			installFunc = (t,v) => t.SetTrigger(v);
		}
	}

	/// <summary>
	/// Sets Behaviour.enabled on the Image instead of hiding the GameObject.
	/// </summary>
	public class ImageActive : Bind<Image, bool> {
		public ImageActive() : base(string.Empty) {
		}
        /// <summary>
        /// Uses GetComponent only, unlike the base get-or-add. An object without an Image therefore
        /// gets a NullReferenceException here, and nothing is logged.
        /// </summary>
        public override void installValue(object value, GameObject target) {
			target.GetComponent<Image>().enabled = (bool)value;
		}
	}
	public class ImageSprite : Bind<Image, Sprite> {
		public ImageSprite() : base("sprite") {
		}
	}
	/// <summary>
	/// Shows the whole texture as the image's sprite.
	/// </summary>
	public class ImageSpriteTexture : Bind<Image, Texture2D> {
		/// <summary>
		/// The name passed to the base builds a closure that the next line replaces at once, so
		/// that string never reaches SetFieldOrProperty.
		/// </summary>
		public ImageSpriteTexture() : base("sprite.texture") {
			// Wraps the whole texture in a new Sprite each install, with the pivot at the
			// bottom-left corner. For a 256 by 128 texture the rect is (0, 0, 256, 128). A null
			// texture throws when its width is read.
			installFunc = (t, v) => t.sprite = Sprite.Create(v, new Rect(0, 0, v.width, v.height), Vector2.zero);
		}
	}
	public class ImageColor : Bind<Image, Color> {
		public ImageColor() : base("color") {
		}
	}
	public class ImageType : Bind<Image, Image.Type> {
		public ImageType() : base("type") {
		}
	}
	public class ImagePreserveAspect : Bind<Image, bool> {
		public ImagePreserveAspect() : base("preserveAspect") {
		}
	}
	public class ImageFillCenter : Bind<Image, bool> {
		public ImageFillCenter() : base("fillCenter") {
		}
	}
	/// <summary>
	/// localScale is set directly. Position, by contrast, uses the world-space property "position"
	/// rather than localPosition.
	/// </summary>
	public class TransformScale : Bind<Transform, Vector3> {
		public TransformScale() : base("localScale") {
		}
	}
	public class TransformPosition : Bind<Transform, Vector3> {
		public TransformPosition() : base("position") {
		}
	}
	public class TransformRotate : Bind<Transform, Vector3> {
        public TransformRotate() : base("rotation") {
			// Transform.Rotate turns the object by these Euler angles relative to its current
			// rotation, so installing (0, 0, 90) twice leaves it rotated 180 degrees from where it
			// began. The "rotation" name passed to the base is replaced by this lambda.
			installFunc = (t, v) => t.Rotate(v.x, v.y, v.z);
		}
	}
	public class RawImageTexture : Bind<RawImage, Texture2D> {
		public RawImageTexture() : base("texture") {
		}
	}
	public class RawImageMaterial : Bind<RawImage, Material> {
		public RawImageMaterial() : base("material") {
		}
	}
	public class ButtonOn : Bind<Button, bool> {
		public ButtonOn() : base("interactable") {
		}
	}
	/// <summary>
	/// Sets the button's click handler through code instead of through a member name.
	/// </summary>
	public class ButtonAction : Bind<Button, UnityAction> {
        public ButtonAction() {
			installFunc = (t, v) => {
				// Clears listeners added at runtime before adding the new one, so repeated
				// installs keep a single handler instead of firing several. Listeners wired as
				// persistent calls in the editor are not removed by this call.
				t.onClick.RemoveAllListeners();
				t.onClick.AddListener(v);
			};
		}
	}
	/// <summary>
	/// Resolves the name "dummy" on Image. When no such member exists, SetFieldOrProperty returns
	/// without setting anything.
	/// </summary>
	public class ColorString : Bind<Image, Color> {
		public ColorString() : base("dummy") {
		}
	}
	public class LayoutIgnore : Bind<LayoutElement, bool> {
		public LayoutIgnore() : base("ignoreLayout") {
		}
	}
	public class LayoutMinWidth : Bind<LayoutElement, float> {
		public LayoutMinWidth() : base("minWidth") {
		}
	}
	public class LayoutMinHeight : Bind<LayoutElement, float> {
		public LayoutMinHeight() : base("minHeight") {
		}
	}
	public class LayoutPreferredWidth : Bind<LayoutElement, float> {
		public LayoutPreferredWidth() : base("preferredWidth") {
		}
	}
	public class LayoutPreferredHeight : Bind<LayoutElement, float> {
		public LayoutPreferredHeight() : base("preferredHeight") {
		}
	}
	public class LayoutFlexibleWidth : Bind<LayoutElement, float> {
		public LayoutFlexibleWidth() : base("flexibleWidth") {
		}
	}
	public class LayoutFlexibleHeight : Bind<LayoutElement, float> {
		public LayoutFlexibleHeight() : base("flexibleHeight") {
		}
	}
	public class LayoutLayoutPriority : Bind<LayoutElement, int> {
		public LayoutLayoutPriority() : base("layoutPriority") {
		}
	}
	public class ButtonTransition : Bind<Button, Selectable.Transition> {
		public ButtonTransition() : base("transition") {
		}
	}
	public class ButtonTargetGraphic : Bind<Button, Graphic> {
		public ButtonTargetGraphic() : base("targetGraphic") {
		}
	}
	public class ButtonColors : Bind<Button, ColorBlock> {
		public ButtonColors() : base("colors") {
		}
	}
	public class ButtonSprites : Bind<Button, SpriteState> {
		public ButtonSprites() : base("spriteState") {
		}
	}
	public class ButtonAnimations : Bind<Button, AnimationTriggers> {
		public ButtonAnimations() : base("animationTriggers") {
		}
	}
	public class TextText : Bind<Text, string> {
		public TextText() : base("text") {
		}
	}
	public class TextFont : Bind<Text, Font> {
		public TextFont() : base("font") {
		}
	}
	public class TextFontStyle : Bind<Text, FontStyle> {
		public TextFontStyle() : base("fontStyle") {
		}
	}
	public class TextFontSize : Bind<Text, int> {
		public TextFontSize() : base("fontSize") {
		}
	}
	public class TextLineSpacing : Bind<Text, float> {
		public TextLineSpacing() : base("lineSpacing") {
		}
	}
	public class TextAlign : Bind<Text, TextAnchor> {
		public TextAlign() : base("alignment") {
		}
	}
	public class TextColor : Bind<Text, Color> {
		public TextColor() : base("color") {
		}
	}
	/// <summary>
	/// The TextMeshPro binders below follow the same pattern. Each passes the member name on
	/// TextMeshProUGUI that SetFieldOrProperty will resolve on every install.
	/// </summary>
	public class TMProAlignment : Bind<TextMeshProUGUI, TextAlignmentOptions> {
		public TMProAlignment() : base("alignment") {
		}
    }
	public class TMProAnchorDampening : Bind<TextMeshProUGUI, bool> {
		public TMProAnchorDampening() : base("anchorDampening") {
		}
    }
	public class TMProColor : Bind<TextMeshProUGUI, Color> {
		public TMProColor() : base("color") {
		}
    }
	public class TMProColorGradient : Bind<TextMeshProUGUI, VertexGradient> {
		public TMProColorGradient() : base("colorGradient") {
		}
    }
	public class TMProEnableAutoSizing : Bind<TextMeshProUGUI, bool> {
		public TMProEnableAutoSizing() : base("enableAutoSizing") {
		}
    }
	public class TMProEnableKerning : Bind<TextMeshProUGUI, bool> {
		public TMProEnableKerning() : base("enableKerning") {
		}
    }
	public class TMProEnableVertexGradient : Bind<TextMeshProUGUI, bool> {
		public TMProEnableVertexGradient() : base("enableVertexGradient") {
		}
    }
	public class TMProEnableWordWrapping : Bind<TextMeshProUGUI, bool> {
		public TMProEnableWordWrapping() : base("enableWordWrapping") {
		}
    }
	public class TMProExtraPadding : Bind<TextMeshProUGUI, bool> {
		public TMProExtraPadding() : base("extraPadding") {
		}
    }
	public class TMProFaceColor : Bind<TextMeshProUGUI, Color> {
		public TMProFaceColor() : base("faceColor") {
		}
    }
	public class TMProFont : Bind<TextMeshProUGUI, TMP_FontAsset> {
		public TMProFont() : base("font") {
		}
    }
	public class TMProFontMaterial : Bind<TextMeshProUGUI, Material> {
		public TMProFontMaterial() : base("fontMaterial") {
		}
    }
	public class TMProFontScale : Bind<TextMeshProUGUI, float> {
		public TMProFontScale() : base("fontScale") {
		}
    }
	public class TMProFontSharedMaterial : Bind<TextMeshProUGUI, Material> {
		public TMProFontSharedMaterial() : base("fontSharedMaterial") {
		}
    }
	public class TMProFontSize : Bind<TextMeshProUGUI, float> {
		public TMProFontSize() : base("fontSize") {
		}
    }
	public class TMProFontSizeMax : Bind<TextMeshProUGUI, float> {
		public TMProFontSizeMax() : base("fontSizeMax") {
		}
    }
	public class TMProFontSizeMin : Bind<TextMeshProUGUI, float> {
		public TMProFontSizeMin() : base("fontSizeMin") {
		}
    }
	public class TMProFontStyle : Bind<TextMeshProUGUI, FontStyles> {
		public TMProFontStyle() : base("fontStyle") {
		}
    }
	public class TMProHorizontalMapping : Bind<TextMeshProUGUI, TextureMappingOptions> {
		public TMProHorizontalMapping() : base("horizontalMapping") {
		}
    }
	public class TMProLineSpacing : Bind<TextMeshProUGUI, float> {
		public TMProLineSpacing() : base("lineSpacing") {
		}
    }
	public class TMProMargin : Bind<TextMeshProUGUI, Vector4> {
		public TMProMargin() : base("margin") {
		}
    }
	public class TMProMaskOffset : Bind<TextMeshProUGUI, Vector4> {
		public TMProMaskOffset() : base("maskOffset") {
		}
    }
	public class TMProMaxVisibleCharacters : Bind<TextMeshProUGUI, int> {
		public TMProMaxVisibleCharacters() : base("maxVisibleCharacters") {
		}
    }
	public class TMProMaxVisibleLines : Bind<TextMeshProUGUI, int> {
		public TMProMaxVisibleLines() : base("maxVisibleLines") {
		}
    }
	public class TMProOutlineColor : Bind<TextMeshProUGUI, Color> {
		public TMProOutlineColor() : base("outlineColor") {
		}
    }
	public class TMProOutlineWidth : Bind<TextMeshProUGUI, float> {
		public TMProOutlineWidth() : base("outlineWidth") {
		}
    }
	/// <summary>
	/// The name is capitalised. Because the lookup is case-sensitive, it must match the member's
	/// casing exactly.
	/// </summary>
	public class TMProOverflowMode : Bind<TextMeshProUGUI, TextOverflowModes> {
		public TMProOverflowMode() : base("OverflowMode") {
		}
	}
	public class TMProOverrideColorTags : Bind<TextMeshProUGUI, bool> {
		public TMProOverrideColorTags() : base("overrideColorTags") {
		}
	}
	public class TMProParagraphSpacing : Bind<TextMeshProUGUI, float> {
		public TMProParagraphSpacing() : base("paragraphSpacing") {
		}
	}
	/// <summary>
	/// Targets LayoutElement rather than TextMeshProUGUI. Installing it adds or edits a
	/// LayoutElement on the text object's GameObject.
	/// </summary>
	public class TMProPreferredWidth : Bind<LayoutElement, float> {
		public TMProPreferredWidth() : base("preferredWidth") {
		}
	}
	public class TMProRenderMode : Bind<TextMeshProUGUI, TextRenderFlags> {
		public TMProRenderMode() : base("renderMode") {
		}
	}
	public class TMProRichText : Bind<TextMeshProUGUI, bool> {
		public TMProRichText() : base("richText") {
		}
	}
	public class TMProText : Bind<TextMeshProUGUI, string> {
		public TMProText() : base("text") {
		}
	}
	public class TMProVerticalMapping : Bind<TextMeshProUGUI, TextureMappingOptions> {
		public TMProVerticalMapping() : base("verticalMapping") {
		}
	}
	/// <summary>
	/// Applies a whole FontDescriptor in one install by copying its fields one after another,
	/// rather than using reflection.
	/// </summary>
	public class TMProDescriptor : Bind<TextMeshProUGUI, FontDescriptor> {
        public TMProDescriptor() {
			installFunc = (t, v) => {
				// The font is assigned before the material and the other settings, so any change
				// the font assignment makes to the component comes first and the later lines apply
				// on top of it.
				t.font = v.font;
				t.fontSize = v.fontSize;
				t.color = v.color;
				// The shared material is only replaced when the descriptor carries one. Otherwise
				// the component keeps whatever material it has after the font assignment.
				if (v.fontSharedMaterial != null) {
					t.fontSharedMaterial = v.fontSharedMaterial;
				}
				t.alignment = v.alignment;
				t.lineSpacing = v.lineSpacing;
				// Uses the capitalised OverflowMode property, the same member that
				// TMProOverflowMode binds by name.
				t.OverflowMode = v.overflowMode;
				t.enableAutoSizing = v.enableAutoSizing;
				t.enableWordWrapping = v.enableWordWrapping;
			};
		}
	}
	public class SliderTransition : Bind<Slider, Selectable.Transition> {
		public SliderTransition() : base("transition") {
		}
	}
	public class SliderTargetGraphic : Bind<Slider, Graphic> {
		public SliderTargetGraphic() : base("targetGraphic") {
		}
	}
	public class SliderColors : Bind<Slider, ColorBlock> {
		public SliderColors() : base("colors") {
		}
	}
	public class SliderSprites : Bind<Slider, SpriteState> {
		public SliderSprites() : base("spriteState") {
		}
	}
	public class SliderAnimations : Bind<Slider, AnimationTriggers> {
		public SliderAnimations() : base("animationTriggers") {
		}
	}
	public class SliderDirection : Bind<Slider, Slider.Direction> {
		public SliderDirection() : base("direction") {
		}
	}
	public class SliderMinValue : Bind<Slider, float> {
		public SliderMinValue() : base("minValue") {
		}
	}
	public class SliderMaxValue : Bind<Slider, float> {
		public SliderMaxValue() : base("maxValue") {
		}
	}
	public class SliderWholeNumbers : Bind<Slider, bool> {
		public SliderWholeNumbers() : base("wholeNumbers") {
		}
	}
	public class SliderValue : Bind<Slider, float> {
		public SliderValue() : base("value") {
		}
	}
	public class ToggleTransition : Bind<Toggle, Selectable.Transition> {
		public ToggleTransition() : base("transition") {
		}
	}
	public class ToggleTargetGraphic : Bind<Toggle, UnityEngine.UI.Image> {
		public ToggleTargetGraphic() : base("targetGraphic") {
		}
	}
	public class ToggleColors : Bind<Toggle, ColorBlock> {
		public ToggleColors() : base("colors") {
		}
	}
	public class ToggleSprites : Bind<Toggle, SpriteState> {
		public ToggleSprites() : base("spriteState") {
		}
	}
	public class ToggleAnimations : Bind<Toggle, AnimationTriggers> {
		public ToggleAnimations() : base("animationTriggers") {
		}
	}
	public class ToggleGraphic : Bind<Toggle, Graphic> {
		public ToggleGraphic() : base("graphic") {
		}
	}
	public class ToggleToggleGroup : Bind<Toggle, ToggleGroup> {
		public ToggleToggleGroup() : base("group") {
		}
	}
	/// <summary>
	/// The binders in this group resolve members of Toggle such as isOn and group by name, so
	/// renaming a member in a UI library update would make the reflection write silently do
	/// nothing.
	/// </summary>
	public class ToggleOn : Bind<Toggle, bool> {
		public ToggleOn() : base("isOn") {
		}
	}
	public class ToggleToggleTransition : Bind<Toggle, Selectable.Transition> {
		public ToggleToggleTransition() : base("toggleTransition") {
		}
	}
	public class InputFieldTransition : Bind<InputField, Selectable.Transition> {
		public InputFieldTransition() : base("transition") {
		}
	}
	public class InputFieldTargetGraphic : Bind<InputField, Image> {
		public InputFieldTargetGraphic() : base("targetGraphic") {
		}
	}
	public class InputFieldColors : Bind<InputField, ColorBlock> {
		public InputFieldColors() : base("colors") {
		}
	}
	public class InputFieldSprites : Bind<InputField, SpriteState> {
		public InputFieldSprites() : base("spriteState") {
		}
	}
	public class InputFieldAnimations : Bind<InputField, AnimationTriggers> {
		public InputFieldAnimations() : base("animationTriggers") {
		}
	}
	public class InputFieldActiveTextColor : Bind<InputField, Color> {
		public InputFieldActiveTextColor() : base("activeTextColor") {
		}
	}
	public class InputFieldCharacterLimit : Bind<InputField, int> {
		public InputFieldCharacterLimit() : base("characterLimit") {
		}
	}
	public class InputFieldContentType : Bind<InputField, InputField.ContentType> {
		public InputFieldContentType() : base("contentType") {
		}
	}
	public class InputFieldInputType : Bind<InputField, InputField.InputType> {
		public InputFieldInputType() : base("inputType") {
		}
	}
	public class InputFieldLineType : Bind<InputField, InputField.LineType> {
		public InputFieldLineType() : base("lineType") {
		}
	}
	public class InputFieldKeyboardType : Bind<InputField, TouchScreenKeyboardType> {
		public InputFieldKeyboardType() : base("keyboardType") {
		}
	}
	public class InputFieldSelectionColor : Bind<InputField, Color> {
		public InputFieldSelectionColor() : base("selectionColor") {
		}
	}
	public class InputFieldValue : Bind<InputField, string> {
		public InputFieldValue() : base("value") {
		}
	}
	public class FitterHorizontalFit : Bind<ContentSizeFitter, ContentSizeFitter.FitMode> {
		public FitterHorizontalFit() : base("horizontalFit") {
		}
	}
	public class FitterVerticalFit : Bind<ContentSizeFitter, ContentSizeFitter.FitMode> {
		public FitterVerticalFit() : base("verticalFit") {
		}
	}
	/// <summary>
	/// These generic binders fix only the member name and leave the component type open. The same
	/// class then serves LayoutElement and the three layout groups, with the name resolved on
	/// whichever type is supplied.
	/// </summary>
	public class LayoutChildAlign<T> : Bind<T, TextAnchor> where T : Component {
		public LayoutChildAlign() : base("childAlignment") {
		}
	}
	public class LayoutFlexibleHeight<T> : Bind<T, float> where T : Component {
		public LayoutFlexibleHeight() : base("flexibleHeight") {
		}
	}
	public class LayoutFlexibleWidth<T> : Bind<T, float> where T : Component {
		public LayoutFlexibleWidth() : base("flexibleWidth") {
		}
	}
	public class LayoutMinHeight<T> : Bind<T, float> where T : Component {
		public LayoutMinHeight() : base("minHeight") {
		}
	}
	public class LayoutMinWidth<T> : Bind<T, float> where T : Component {
		public LayoutMinWidth() : base("minWidth") {
		}
	}
	public class LayoutPreferredHeight<T> : Bind<T, float> where T : Component {
		public LayoutPreferredHeight() : base("preferredHeight") {
		}
	}
	public class LayoutPreferredWidth<T> : Bind<T, float> where T : Component {
		public LayoutPreferredWidth() : base("preferredWidth") {
		}
	}
	public class LayoutPadding<T> : Bind<T, RectOffset> where T : Component {
		public LayoutPadding() : base("padding") {
		}
	}
	public class LayoutHorVSpacing<T> : Bind<T, float> where T : Component {
		public LayoutHorVSpacing() : base("spacing") {
		}
	}
	public class LayoutHorVChildForceExpandHeight<T> : Bind<T, bool> where T : Component {
		public LayoutHorVChildForceExpandHeight() : base("childForceExpandHeight") {
		}
	}
	public class LayoutHorVChildForceExpandWidth<T> : Bind<T, bool> where T : Component {
		public LayoutHorVChildForceExpandWidth() : base("childForceExpandWidth") {
		}
	}
	/// <summary>
	/// Closed, non-generic subclasses of the generic layout binders. Their empty constructors chain
	/// to the base that supplies the member name.
	/// </summary>
	public class LayoutElementChildAlign : LayoutChildAlign<LayoutElement> {
		public LayoutElementChildAlign() {
		}
	}
	public class LayoutElementFlexibleHeight : LayoutFlexibleHeight<LayoutElement> {
		public LayoutElementFlexibleHeight() {
		}
	}
	public class LayoutElementFlexibleWidth : LayoutFlexibleWidth<LayoutElement> {
		public LayoutElementFlexibleWidth() {
		}
	}
	public class LayoutElementMinHeight : LayoutMinHeight<LayoutElement> {
		public LayoutElementMinHeight() {
		}
	}
	public class LayoutElementMinWidth : LayoutMinWidth<LayoutElement> {
		public LayoutElementMinWidth() {
		}
	}
	public class LayoutElementPreferredHeight : LayoutPreferredHeight<LayoutElement> {
		public LayoutElementPreferredHeight() {
		}
	}
	public class LayoutElementPreferredWidth : LayoutPreferredWidth<LayoutElement> {
		public LayoutElementPreferredWidth() {
		}
	}
	public class LayoutElementPadding : LayoutPadding<LayoutElement> {
		public LayoutElementPadding() {
		}
	}
	public class HorizontalLayoutChildAlign : LayoutChildAlign<HorizontalLayoutGroup> {
		public HorizontalLayoutChildAlign() {
		}
	}
	public class HorizontalLayoutPadding : LayoutPadding<HorizontalLayoutGroup> {
		public HorizontalLayoutPadding() {
		}

	}
	public class HorizontalLayoutSpacing : LayoutHorVSpacing<HorizontalLayoutGroup> {
		public HorizontalLayoutSpacing() {
		}
	}
	public class HorizontalLayoutChildForceExpandHeight : LayoutHorVChildForceExpandHeight<HorizontalLayoutGroup> {
		public HorizontalLayoutChildForceExpandHeight() {
		}
	}
	public class HorizontalLayoutChildForceExpandWidth : LayoutHorVChildForceExpandWidth<HorizontalLayoutGroup> {
		public HorizontalLayoutChildForceExpandWidth() {
		}
	}
	public class VerticalLayoutChildAlign : LayoutChildAlign<VerticalLayoutGroup> {
		public VerticalLayoutChildAlign() {
		}
	}
	public class VerticalLayoutPadding : LayoutPadding<VerticalLayoutGroup> {
		public VerticalLayoutPadding() {
		}
	}
	public class VerticalLayoutSpacing : LayoutHorVSpacing<VerticalLayoutGroup> {
		public VerticalLayoutSpacing() {
		}
	}
	public class VerticalLayoutChildForceExpandHeight : LayoutHorVChildForceExpandHeight<VerticalLayoutGroup> {
		public VerticalLayoutChildForceExpandHeight() {
		}
	}
	public class VerticalLayoutChildForceExpandWidth : LayoutHorVChildForceExpandWidth<VerticalLayoutGroup> {
		public VerticalLayoutChildForceExpandWidth() {
		}
	}
	public class GridLayoutChildAlign : LayoutChildAlign<GridLayoutGroup> {
		public GridLayoutChildAlign() {
		}
	}
	/// <summary>
	/// These Grid-prefixed binders close over LayoutElement rather than GridLayoutGroup. Installing
	/// them therefore adds or edits a LayoutElement on the target.
	/// </summary>
	public class GridLayoutFlexibleHeight : LayoutFlexibleHeight<LayoutElement> {
		public GridLayoutFlexibleHeight() {
		}
	}
	public class GridLayoutFlexibleWidth : LayoutFlexibleWidth<LayoutElement> {
		public GridLayoutFlexibleWidth() {
		}
	}
	public class GridLayoutMinHeight : LayoutMinHeight<LayoutElement> {
		public GridLayoutMinHeight() {
		}
	}
	public class GridLayoutMinWidth : LayoutMinWidth<LayoutElement> {
		public GridLayoutMinWidth() {
		}
	}
	public class GridLayoutPreferredHeight : LayoutPreferredHeight<LayoutElement> {
		public GridLayoutPreferredHeight() {
		}
	}
	public class GridLayoutPreferredWidth : LayoutPreferredWidth<LayoutElement> {
		public GridLayoutPreferredWidth() {
		}
	}
	public class GridLayoutPadding : LayoutPadding<GridLayoutGroup> {
		public GridLayoutPadding() {
		}
	}
	/// <summary>
	/// GridLayoutGroup spacing takes a Vector2, so it uses its own binder rather than
	/// LayoutHorVSpacing, which writes a float.
	/// </summary>
	public class GridLayoutSpacing : Bind<GridLayoutGroup, Vector2> {
		public GridLayoutSpacing() : base("spacing") {
		}
	}
	public class GridLayoutCellSize : Bind<GridLayoutGroup, Vector2> {
		public GridLayoutCellSize() : base("cellSize") {
		}
	}
	public class GridLayoutStartAxis : Bind<GridLayoutGroup, GridLayoutGroup.Axis> {
		public GridLayoutStartAxis() : base("startAxis") {
		}
	}
	public class GridLayoutStartCorner : Bind<GridLayoutGroup, GridLayoutGroup.Corner> {
		public GridLayoutStartCorner() : base("startCorner") {
		}
	}
	public class ScrollbarDirection : Bind<Scrollbar, Scrollbar.Direction> {
		public ScrollbarDirection() : base("direction") {
		}
	}
	public class ScrollbarValue : Bind<Scrollbar, float> {
		public ScrollbarValue() : base("value") {
		}
	}
	public class ScrollRectHorizontal : Bind<ScrollRect, bool> {
		public ScrollRectHorizontal() : base("horizontal") {
		}
	}
	public class ScrollRectVertical : Bind<ScrollRect, bool> {
		public ScrollRectVertical() : base("vertical") {
		}
	}
	public class MaskShowGraphic : Bind<Mask, bool> {
		public MaskShowGraphic() : base("showMaskGraphic") {
		}
    }
	public class RectSizeDelta : Bind<RectTransform, Vector2> {
		public RectSizeDelta() : base("sizeDelta") {
		}
	}
	public class RectAnchoredPosition : Bind<RectTransform, Vector2> {
        public RectAnchoredPosition() {
			// Each install wraps the RectTransform in a new RectTransformer and passes the vector
			// through. The RectTransformer instance is not kept after the call.
			installFunc = (t, v) => new RectTransformer(t).SetAnchoredPosition(v);
		}
	}
	public class RectAnchorMin : Bind<RectTransform, Vector2> {
        public RectAnchorMin() {
			installFunc = (t, v) => new RectTransformer(t).SetAnchorMin(v);
		}
	}
	public class RectAnchorMax : Bind<RectTransform, Vector2> {
        public RectAnchorMax() {
			installFunc = (t, v) => new RectTransformer(t).SetAnchorMax(v);
		}
	}
	public class RectOffsetMin : Bind<RectTransform, Vector2> {
        public RectOffsetMin() {
			installFunc = (t, v) => new RectTransformer(t).SetOffsetMin(v);
		}
	}
	public class RectOffsetMax : Bind<RectTransform, Vector2> {
        public RectOffsetMax() {
			installFunc = (t, v) => new RectTransformer(t).SetOffsetMax(v);
		}
	}
	public class RectPivot : Bind<RectTransform, Vector2> {
        public RectPivot() {
			installFunc = (t, v) => new RectTransformer(t).SetPivot(v);
		}
	}
	/// <summary>
	/// The preset binders use System.Object as V and never read the value; the named
	/// RectTransformer method alone decides the result. A non-null value is still worth passing,
	/// because installValue logs when the value is null.
	/// </summary>
	public class RectTopLeft : Bind<RectTransform, System.Object> {
        public RectTopLeft() {
			installFunc = (t, v) => new RectTransformer(t).TopLeft();
		}
	}
	public class RectTopCenter : Bind<RectTransform, System.Object> {
        public RectTopCenter() {
			installFunc = (t, v) => new RectTransformer(t).TopCenter();
		}
	}
	public class RectTopRight : Bind<RectTransform, System.Object> {
        public RectTopRight() {
			installFunc = (t, v) => new RectTransformer(t).TopRight();
		}
	}
	public class RectTopStretch : Bind<RectTransform, System.Object> {
        public RectTopStretch() {
			installFunc = (t, v) => new RectTransformer(t).TopStretch();
		}
	}
	public class RectMiddleLeft : Bind<RectTransform, System.Object> {
        public RectMiddleLeft() {
			installFunc = (t, v) => new RectTransformer(t).MiddleLeft();
		}
	}
	public class RectMiddleCenter : Bind<RectTransform, System.Object> {
        public RectMiddleCenter() {
			installFunc = (t, v) => new RectTransformer(t).MiddleCenter();
		}
	}
	public class RectMiddleRight : Bind<RectTransform, System.Object> {
        public RectMiddleRight() {
			installFunc = (t, v) => new RectTransformer(t).MiddleRight();
		}
	}
	public class RectMiddleStretch : Bind<RectTransform, System.Object> {
        public RectMiddleStretch() {
			installFunc = (t, v) => new RectTransformer(t).MiddleStretch();
		}
	}
	public class RectBottomLeft : Bind<RectTransform, System.Object> {
        public RectBottomLeft() {
			installFunc = (t, v) => new RectTransformer(t).BottomLeft();
		}
	}
	public class RectBottomCenter : Bind<RectTransform, System.Object> {
        public RectBottomCenter() {
			installFunc = (t, v) => new RectTransformer(t).BottomCenter();
		}
	}
	public class RectBottomRight : Bind<RectTransform, System.Object> {
        public RectBottomRight() {
			installFunc = (t, v) => new RectTransformer(t).BottomRight();
		}
	}
	public class RectBottomStretch : Bind<RectTransform, System.Object> {
        public RectBottomStretch() {
			installFunc = (t, v) => new RectTransformer(t).BottomStretch();
		}
	}
	public class RectStretchLeft : Bind<RectTransform, System.Object> {
        public RectStretchLeft() {
			installFunc = (t, v) => new RectTransformer(t).StretchLeft();
		}
	}
	public class RectStretchCenter : Bind<RectTransform, System.Object> {
        public RectStretchCenter() {
			installFunc = (t, v) => new RectTransformer(t).StretchCenter();
		}
	}
	public class RectStretchRight : Bind<RectTransform, System.Object> {
        public RectStretchRight() {
			installFunc = (t, v) => new RectTransformer(t).StretchRight();
		}
	}
	public class RectStretchStretch : Bind<RectTransform, System.Object> {
        public RectStretchStretch() {
			installFunc = (t, v) => new RectTransformer(t).StretchStretch();
		}
    }

	/// <summary>
	/// Untyped contract that callers work with. getTargetType names the component that installValue
	/// will find or add, and getValueType names the type the value must cast to.
	/// </summary>
	public interface Binder {
		Type getTargetType();
		Type getValueType();
		/// <summary>
		/// Implemented as a public virtual method in Bind and BindComponent. A call through this
		/// interface therefore reaches a subclass override such as ObjectActive's.
		/// </summary>
		void installValue(System.Object value, GameObject target);
	}
}
