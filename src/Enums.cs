/// <summary>
/// The coins rewarded per level in each tier of levels.
/// </summary>
public enum LevelProgression_Earning {
	EntryLevel = 10,
	InterMediate = 20,
	Senior = 30,
	Expert = 1000
}

/// <summary>
/// The food sprites' names, as the store and ColorManager use them.
/// </summary>
public enum FruitName {
	apple,
	banana,
	grapes,
	orange,
	strawberry,
	watermelon
}

public enum Direction {
	Front,
	Up,
	Right
}

public enum ComingFromScene {
	Food,
	Pee,
	Toy
}
