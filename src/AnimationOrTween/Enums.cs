/*
 * Declares enums in two namespaces: tween play direction, enable and disable conditions and
 * trigger kinds in one, and ad impression error codes in the other. Direction and DisableCondition
 * use the signs -1, 0 and 1, and the error codes skip 7.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}

namespace ChartboostSDK
{
	public enum CBImpressionError
	{
		Internal					= 0,
		InternetUnavailable			= 1,
		TooManyConnections			= 2,
		WrongOrientation			= 3,
		FirstSessionInterstitialsDisabled = 4,
		NetworkFailure				= 5,
		NoAdFound					= 6,
		ImpressionAlreadyVisible	= 8,
		NoHostActivity				= 9,
		UserCancellation			= 10
	}
}
