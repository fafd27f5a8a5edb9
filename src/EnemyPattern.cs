using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Which enemies come, by map and level. Load reads the map's pattern file, Resources/patterns/
/// MapName.txt; getEnemy picks a template of a collection by weight and returns an active copy.
/// Collections: the spawn lines and paths use the number the scene gives them (0, 1, 2), the mines
/// 3, the bosses' minions 4.
/// </summary>
public static class EnemyPattern
{
	class Entry
	{
		public GameObject template;
		public float weight;
	}

	const int Levels = 30;
	const int Collections = 5;
	const int BossCollection = 4;

	static List<Entry>[,] levelRows; // [level - 1, collection]
	static List<List<Entry>> bossRows; // minions by boss variant
	static List<Entry>[] current = new List<Entry>[Collections];

	/// <summary>
	/// Lines of the file: "level FROM TO COLLECTION Template:weight ...", "mines FROM TO FREQUENCY"
	/// and "boss FREQUENCY Template:weight ..." for each boss variant in turn; # starts a comment.
	/// </summary>
	public static void Load()
	{
		levelRows = new List<Entry>[Levels, Collections];
		for (int l = 0; l < Levels; l++)
		{
			for (int n = 0; n < Collections; n++)
			{
				levelRows[l, n] = new List<Entry>();
			}
		}
		bossRows = new List<List<Entry>>();
		List<float> bossFrequency = new List<float>();
		SpawnPointMine.frequency = new float[Levels];
		TextAsset data = Resources.Load("patterns/" + Worm.MapName) as TextAsset;
		foreach (string line in data.text.Split('\n'))
		{
			string[] w = line.Trim().Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
			{
				continue;
			}
			if (w[0] == "boss")
			{
				bossFrequency.Add(Number(w[1]));
				bossRows.Add(Entries(w, 2));
				continue;
			}
			for (int l = int.Parse(w[1]); l <= int.Parse(w[2]); l++)
			{
				if (w[0] == "mines")
				{
					SpawnPointMine.frequency[l - 1] = Number(w[3]);
				}
				else
				{
					levelRows[l - 1, int.Parse(w[3])].AddRange(Entries(w, 4));
				}
			}
		}
		enemyBossSpawning.frequency = bossFrequency.ToArray();
		enemyBossSpawning2.frequency = bossFrequency.ToArray();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static List<Entry> Entries(string[] words, int first)
	{
		List<Entry> entries = new List<Entry>();
		for (int i = first; i < words.Length; i++)
		{
			string[] pair = words[i].Split(':');
			entries.Add(new Entry { template = Resources.Load("enemies/" + pair[0]) as GameObject, weight = Number(pair[1]) });
		}
		return entries;
	}

	/// <summary>
	/// Switches the collections of the spawn lines, paths and mines to the row of Worm.lvl.
	/// </summary>
	public static void LevelUp()
	{
		int row = Mathf.Clamp(Worm.lvl, 1, Levels) - 1;
		for (int n = 0; n < BossCollection; n++)
		{
			current[n] = levelRows[row, n];
		}
	}

	/// <summary>
	/// Switches the bosses' minions to those of boss variant bossNo.
	/// </summary>
	public static void BossLevelUp(int bossNo)
	{
		current[BossCollection] = bossRows[bossNo];
	}

	public static GameObject getEnemy(int collection)
	{
		List<Entry> row = current[collection];
		float total = 0f;
		foreach (Entry e in row)
		{
			total += e.weight;
		}
		float pick = RandomNumber.Float(0f, total);
		Entry chosen = row[row.Count - 1];
		foreach (Entry e in row)
		{
			pick -= e.weight;
			if (pick < 0f)
			{
				chosen = e;
				break;
			}
		}
		GameObject enemy = Object.Instantiate(chosen.template) as GameObject;
		enemy.SetActive(true);
		return enemy;
	}
}
