/*
 * Holds the game's shared static state. This covers the component references that controllers
 * register on start-up and the pee, eating, playing and pee-demand flags that decide which
 * ParrotScript actions run. It also carries the purchase detail, item name and fruit color that
 * EatingScene passes from onFoodClick to onItemPressed. isFirstTime is the PlayerPrefs key that
 * LockInApps checks.
 */
using UnityEngine;

public class ProjectManager : Singleton<ProjectManager> {
public const string isFirstTime = "isFirstTime";

[HideInInspector] public static CoinsController coinsController;
[HideInInspector] public static RelationBarController relationBarController;
public static LevelProgressController levelProgressController;
public static ToyScene toyScene;
public static GameObject parrotObject;
public  static ParrotScript parrotScript;

public static StoreItemPricePurchaseType storeItemPurchaseDetail;
public static bool isPee = false;
public static bool isEating = false;
public static bool isPlaying = false;
public static bool isPeeDemanding = false;
public static int index = -1;
public static bool HideAllToys = false;
public static string nameOfItemToEat;
public	static Color fruitColor;

public override void Awake() {
base.Awake();
}


}
