using UnityEngine;

// The best balance and the best wave, read from PlayerPrefs when first used and kept there by Save.
public class saveStats {
    public static int money = PlayerPrefs.GetInt("money");
    public static int waveNum = PlayerPrefs.GetInt("waveNum");

    public static void Save() {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("waveNum", waveNum);
        PlayerPrefs.Save();
    }
}
