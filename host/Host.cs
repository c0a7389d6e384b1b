// The one short example that does the Unity player's part: it registers the four scenes that Scenes builds,
// loads the first, and reads commands, one a line: click NAME, wait SECONDS, show, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length == 2 ? words[1] : "";
			switch (words[0])
			{
			case "click":
				if (!Click(argument)) Console.WriteLine("No clickable button " + argument);
				break;
			case "wait":
				Wait(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write(Show());
				break;
			default:
				Console.WriteLine("Commands: click NAME, wait SECONDS, show, quit");
				break;
			}
		}
	}

	public static void Start()
	{
		if (SceneManager.sceneCount == 0)
		{
			SceneManager.AddScene("Menu", Scenes.Menu);
			SceneManager.AddScene("Level", Scenes.Level);
			SceneManager.AddScene("Play", Scenes.Play);
			SceneManager.AddScene("Shop", Scenes.Shop);
		}
		// One frame loads the scene, the next starts it.
		SceneManager.LoadScene(0);
		SceneManager.Frame();
		SceneManager.Frame();
	}

	// A click reaches a button that is enabled, on an active object, under canvases that are all enabled.
	public static bool Click(string name)
	{
		Button button = null;
		SceneManager.Frame(() =>
		{
			button = SceneManager.sceneObjects.Where(found => found.name == name && Visible(found))
				.Select(found => found.GetComponent<Button>()).FirstOrDefault(found => found != null && found.enabled);
			button?.onClick.Invoke();
		});
		return button != null;
	}

	public static void Wait(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) SceneManager.Frame();
	}

	// The loaded scene's name, then each enabled canvas with its active texts, images, sliders and buttons.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder("Scene " + SceneManager.sceneName + "\n");
		foreach (GameObject canvas in SceneManager.sceneObjects.Where(found => found.GetComponent<Canvas>() != null && Visible(found)))
		{
			screen.Append(canvas.name + "\n");
			foreach (GameObject element in SceneManager.sceneObjects.Where(found => found.activeInHierarchy && CanvasOf(found.transform.parent) == canvas))
			{
				string parts = "";
				Text text = element.GetComponent<Text>();
				if (text != null && text.enabled) parts += " \"" + text.text + "\"";
				Image image = element.GetComponent<Image>();
				if (image != null && image.enabled)
					parts += " [" + (image.sprite?.name ?? "image") + (image.fillAmount < 1 ? " " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) : "") + "]";
				Slider slider = element.GetComponent<Slider>();
				if (slider != null && slider.enabled) parts += " " + slider.value + "/" + slider.maxValue;
				Button button = element.GetComponent<Button>();
				if (button != null) parts += button.enabled ? " <button>" : " <button off>";
				if (parts != "") screen.Append("  " + element.name + parts + "\n");
			}
		}
		return screen.ToString();
	}

	static GameObject CanvasOf(Transform above)
	{
		while (above != null && above.GetComponent<Canvas>() == null) above = above.parent;
		return above?.gameObject;
	}

	static bool Visible(GameObject found)
	{
		if (!found.activeInHierarchy) return false;
		for (Transform above = found.transform; above != null; above = above.parent)
			if (above.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled) return false;
		return true;
	}
}
