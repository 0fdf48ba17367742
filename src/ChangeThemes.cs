/*
 * Applies a level theme. change takes a Theme from m_Themes by wrapped index, or the boss theme
 * when gameType is positive. It sets the ambient light, instantiates the theme's background and
 * camera effect, and stores the theme. The static m_chooseTheme reads that stored theme by finding
 * the object named colorScheme on each access.
 */
using UnityEngine;

public class ChangeThemes:MonoBehaviour {
   public GameObject m_BackGroundParent;
   public GameObject m_BackGroundBase;
   public GameObject m_BossTheme;
   public GameObject[] m_Themes;
   public Theme m_chooseThemeInstance;

   public static Theme m_chooseTheme {
      get { return GameObject.Find("colorScheme").GetComponent<ChangeThemes>().m_chooseThemeInstance; }
   }

   void Start () {
   }
   /// <summary>
   /// Values up to 10, including negatives, pass through unchanged; larger ones wrap modulo 10, so
   /// 13 gives 3 and 20 gives 0.
   /// </summary>
   public static int getLevelType (int i) {
      if (i <= 10) {
         return i;
      }

      if (i > 10) {
         i %= 10;
      }

      return i;
   }

   public void change (int gameType,int index) {
      SingletonManager<mc>.Instance.isGlass = false;
      this.m_chooseThemeInstance = null;
      this.m_BackGroundBase.SetActive(false);
      GameObject go = null;
      int tmpIndex = getLevelType(index);

      // isGlass is reset above and set here only for level types 1 to 4.
      if (tmpIndex > 0 && tmpIndex < 5) {
         SingletonManager<mc>.Instance.isGlass = true;
      }

      if (gameType > 0) {
         go = this.m_BossTheme;
      }
      else {
         go = this.m_Themes[tmpIndex];
      }

      // An empty m_Themes slot falls back to the boss theme.
      if (go == null) {
         go = this.m_BossTheme;
      }

      Theme theme = go.GetComponent<Theme>();

      // A fully transparent black m_ThemeLight counts as unset, so the base light is used instead.
      if (!theme.m_ThemeLight.Equals(new Color(0, 0, 0, 0))) {
         RenderSettings.ambientLight = theme.m_ThemeLight;
      }
      else {
         RenderSettings.ambientLight = theme.m_baseLight;
      }

      if (theme.m_BackGround != null) {
         Instantiate(theme.m_BackGround, this.m_BackGroundParent.transform);
      }

      if (theme.m_Effect != null) {
         GameObject MainCamera = GameObject.Find("Main Camera");
         Instantiate(theme.m_Effect, MainCamera.transform);
      }

      this.m_chooseThemeInstance = theme;
   }
}
