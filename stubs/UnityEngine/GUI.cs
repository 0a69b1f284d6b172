// Stand-in for the Unity engine (a host that is not rebuilt): immediate-mode GUI and input. It
// draws nothing: each control is recorded with its rect on the screen, and the host holds the
// devices.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return,
		Escape,
		KeypadEnter
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<string> buttonsDown = new HashSet<string>();
		static bool mouseDown;
		internal static Vector2 mousePosition;

		internal static void Reset()
		{
			axes.Clear();
			EndFrame();
			mousePosition = Vector2.zero;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonsDown.Clear();
			mouseDown = false;
		}

		/// <summary>
		/// Held until changed.
		/// </summary>
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		/// <summary>
		/// Down for the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		public static void PressButton(string buttonName)
		{
			buttonsDown.Add(buttonName);
		}

		/// <summary>
		/// Screen pixels from the top left.
		/// </summary>
		public static void MoveMouse(Vector2 point)
		{
			mousePosition = point;
		}

		/// <summary>
		/// Button 0 goes down at the point for the next frame.
		/// </summary>
		public static void Click(Vector2 point)
		{
			mousePosition = point;
			mouseDown = true;
		}

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out var value) ? value : 0;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(Texture image)
		{
			this.image = image;
		}

		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
		}

		public GUIContent(Texture image, string tooltip)
		{
			this.image = image;
		}
	}

	public class GUIStyle
	{
		public static implicit operator GUIStyle(string styleName) => new GUIStyle();
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			GUI.shift = new Vector2((GUI.shift.x - pivotPoint.x) * scale.x + pivotPoint.x, (GUI.shift.y - pivotPoint.y) * scale.y + pivotPoint.y);
			GUI.scale = new Vector2(GUI.scale.x * scale.x, GUI.scale.y * scale.y);
		}
	}

	public class Event
	{
		public static Event current { get; } = new Event();

		/// <summary>
		/// In the current GUI coordinates, with scaling, groups and windows undone.
		/// </summary>
		public Vector2 mousePosition => new Vector2((Input.mousePosition.x - GUI.shift.x) / GUI.scale.x - GUI.origin.x, (Input.mousePosition.y - GUI.shift.y) / GUI.scale.y - GUI.origin.y);
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public class Control
		{
			public string kind;
			public Rect rect;
			public string text;
			public Texture image;
			public Color color;
		}

		/// <summary>
		/// Every control drawn in this frame's OnGUI, with its rect on the screen.
		/// </summary>
		public static List<Control> drawn = new List<Control>();
		public static GUISkin skin;
		public static Color color;
		public static Color contentColor;
		public static int depth;
		internal static Vector2 scale;
		internal static Vector2 shift;
		internal static Vector2 origin;
		static Stack<Vector2> origins = new Stack<Vector2>();

		internal static void Reset()
		{
			drawn.Clear();
			skin = null;
			depth = 0;
			BeginOnGUI();
		}

		/// <summary>
		/// Scale, offsets and colours start afresh for each OnGUI call.
		/// </summary>
		internal static void BeginOnGUI()
		{
			scale = Vector2.one;
			shift = origin = Vector2.zero;
			origins.Clear();
			color = contentColor = Color.white;
		}

		static Rect Record(string kind, Rect position, GUIContent content)
		{
			var rect = new Rect((position.x + origin.x) * scale.x + shift.x, (position.y + origin.y) * scale.y + shift.y, position.width * scale.x, position.height * scale.y);
			drawn.Add(new Control { kind = kind, rect = rect, text = content.text, image = content.image, color = color });
			return rect;
		}

		static bool Clicked(Rect screenRect)
		{
			return Input.GetMouseButtonDown(0) && screenRect.Contains(Input.mousePosition);
		}

		static void Push(float x, float y)
		{
			origins.Push(origin);
			origin = new Vector2(origin.x + x, origin.y + y);
		}

		static void Pop()
		{
			origin = origins.Pop();
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, new GUIContent(text));
		}

		public static void Label(Rect position, Texture image)
		{
			Record("Label", position, new GUIContent(image));
		}

		public static void Label(Rect position, GUIContent content)
		{
			Record("Label", position, content);
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", position, new GUIContent(text));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", position, new GUIContent(image));
		}

		/// <summary>
		/// True when button 0 went down this frame inside the button's rect on the screen.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			return Button(position, new GUIContent(text));
		}

		public static bool Button(Rect position, GUIContent content)
		{
			return Clicked(Record("Button", position, content));
		}

		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			return Clicked(Record("Toggle", position, content)) ? !value : value;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, new GUIContent(text));
			Push(clientRect.x, clientRect.y);
			func(id);
			Pop();
			return clientRect;
		}

		public static void BeginGroup(Rect position)
		{
			Push(position.x, position.y);
		}

		public static void EndGroup()
		{
			Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Push(position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			Pop();
		}
	}
}
