/*
 * Builds the shared frame that each concrete message builder fills in. BuildBase creates the form
 * element, two corner images, a title row and a scroll view holding a list. It then adds a T
 * component to that object, wraps it in an instantiated window prefab and returns the list.
 * Subclasses add list rows and action buttons, call Configure to finish the form and set its back
 * handler, and call AttachVerticalScrollbar last to bind the scroll view to the list. The
 * protected fields keep the pieces BuildBase made so these later calls can reach them, and the
 * first action button creates the button panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using JsonFx.Json;

using Random = System.Random;

public abstract class MessageFormBuilderHC<T> : MessageFormBuilder where T : MessageForm {
  protected Window window;
  /// <summary>
  /// Hides the base member of the same name with a form typed as T; BuildBase sets it once the
  /// component has been added.
  /// </summary>
  public new T form { get; protected set; }
  public new FormElement formElement{ get; protected set; }
  protected GameObject formGO;
  public TextElement titleTextElement { get; protected set; }
  protected ListElement listElement;
  protected PanelElement buttonPanelElement;
  protected ScrollViewElement scrollViewElement;
  protected VerticalScrollbarElement verticalScrollbarElement;
  protected List<GameObject> photoScrollers = new List<GameObject>();
  protected List<GameObject> photoLists = new List<GameObject>();
  /// <summary>
  /// Set true only by Configure in this class and never reset here.
  /// </summary>
  public bool configured { get; protected set; }

  /// <summary>
  /// Must run after BuildBase because it reads form. It lets the form configure itself, installs
  /// the back handler (some builders pass null), then clears the event system's selection so no
  /// control starts selected.
  /// </summary>
  public void Configure(Action backHandler) {
    configured = true;
    form.Configure();
    form.backHandler = backHandler;
    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
  }

  public ListElement BuildBase(string name, string title) {
    formElement = new HCForm(name).form;
    formGO = formElement.gameObject;

    // The two lower-corner images sit outside the layout and are anchored near the bottom of the
    // form, at x 0.05 and, mirrored, at x 0.95, both at y 0.1 of the parent.
    new HCImage("LL Image", formElement, "msgLowerCorner").image.Configure(new List<Configer>[]{
      Configurations.ignoreLayout,
      Configurations.lowerCornerImageSize,
      Configurations.anchorInParent(new Vector2(0.05f, 0.1f))
    });
    new HCImage("LR Image", formElement, "msgLowerCorner").image.Configure(new List<Configer>[]{
      Configurations.ignoreLayout,
      Configurations.lowerCornerImageSize,
      Configurations.flipHorizontal,
      Configurations.anchorInParent(new Vector2(0.95f, 0.1f))
    });

    var titleRow = new HCRow("Title Row", formElement, true).row.Configure(new string[]{
      Constants.titlePanelImage
    }).Configure(new List<Configer>[]{
      Configurations.tallHorizontalPadding
    });

    // The title text element is kept in a field so that ChangeTitle can replace its text after the
    // build.
    titleTextElement = (TextElement)new HCText("Title Text", titleRow, title, 300).text.Configure(new string[]{
      "formTextTitleFont"
    }).Configure(new List<Configer>[]{
      Configurations.enableWordWrapping,
      Configurations.textAlignTop
    });

    // The scroll view and the vertical scrollbar are siblings in the body and stay unlinked until
    // AttachVerticalScrollbar runs; subclasses fill the list inside the scroll view.
    var body = new HCScrollableBody(name + " Body", formElement).body;
    scrollViewElement = new HCScrollView(name + " ScrollView", body).view;
    verticalScrollbarElement = new HCVerticalScrollbar(body).scrollbar;

    listElement = new HCList(name + " List", scrollViewElement).list;

    // The T component is added only after every child element exists, and the form object is kept
    // across scene loads, which is why the subclasses destroy it themselves on failure.
    formGO.name = name;
    form = formGO.AddComponent<T>();
    GameObject.DontDestroyOnLoad(formGO);

    // The window comes from a prefab, and window and form each hold a reference to the other
    // before the form is reparented under the window.
    var windowGO = GameObject.Instantiate(UIPrefabs.Find("window")) as GameObject;
    windowGO.name = name + " Window";
    window = windowGO.GetComponent<Window>();
    window.form = form;
    form.window = window;
    window.transform.position = Vector3.zero;

    form.transform.SetParent(window.gameObject.transform);
		// Cleared so that the first AddActionButton of this build creates a new panel instead of
		// reusing one from an earlier BuildBase call.
		buttonPanelElement = null;
    return listElement;
  }

  /// <summary>
  /// Top rows go directly on the form, outside the scrolling list.
  /// </summary>
  public RowElement AddTopRow(string name) {
    return new HCRow(name, formElement, true).row;
  }
  
  /// <summary>
  /// List rows go inside the scrollable list, with their children aligned to the upper left.
  /// </summary>
  public RowElement AddListRow(string name) {
    return (RowElement) new HCRow(name, listElement, false).row.Configure(new List<Configer>[]{
      Configurations.verticalChildAlignUpperLeft
    });
  }
  
  public ButtonElement AddActionButton(string label, UnityEngine.Events.UnityAction action) {
    // The panel is created on the first call, so buttons appear in the order they were added and
    // no panel exists if a builder adds none.
    if(buttonPanelElement == null) {
      buttonPanelElement = new HCPanel("Action Button Panel", formElement).Button();
    }

    return (ButtonElement) new HCButton(label, buttonPanelElement, label, action).button.Configure(new List<Configer>[]{
      Configurations.actionButtonSize
    });
  }
  
  public void ChangeTitle(string newTitle) {
    titleTextElement.SetText(newTitle);
  }

  
  /// <summary>
  /// Does nothing unless both scroller and scrollbar are non-null. Otherwise it sets the content,
  /// hides every Image under the scrollbar (inactive ones included) so the bar still works but is
  /// not drawn, and asks for a layout rebuild before positioning the bar.
  /// </summary>
  public void AttachHorizontalScrollbar(UnityEngine.UI.ScrollRect scroller, UnityEngine.UI.Scrollbar scrollbarH, GameObject content) {
    if(scroller != null && scrollbarH != null) {
      scroller.content = content.GetComponent<RectTransform>();
      
      scroller.horizontalScrollbar = scrollbarH;
      foreach (var image in scrollbarH.GetComponentsInChildren<Image>(true)) {
        image.enabled = false;
      }
      CanvasUpdateRegistry.RegisterCanvasElementForLayoutRebuild(scroller);
      scrollbarH.value = 0f;  // scroll all the way left
    }
  }

  /// <summary>
  /// This overload uses the pieces BuildBase stored, so it only works after BuildBase; every
  /// builder below calls it last, after all rows exist.
  /// </summary>
  public void AttachVerticalScrollbar() {
    AttachVerticalScrollbar(scrollViewElement.GetScrollRect(), verticalScrollbarElement.GetScrollbar(), listElement.gameObject);
  }

  public void AttachVerticalScrollbar(ScrollRect scroller, Scrollbar scrollbarV, GameObject content) {
    if(scroller != null && scrollbarV != null) {
      scroller.content = content.GetComponent<RectTransform>();
      
      scroller.verticalScrollbar = scrollbarV;
      foreach (var image in scrollbarV.GetComponentsInChildren<Image>(true)) {
        image.enabled = false;
      }
      CanvasUpdateRegistry.RegisterCanvasElementForLayoutRebuild(scroller);
      // Value 1 puts a vertical scrollbar at its top, so the list opens on its first rows.
      scrollbarV.value = 1f;
    }
  }

}
