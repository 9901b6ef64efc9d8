using System;

namespace CashFlow.Windows.Controls
{
	/// <summary>
	/// A McTextBox tartalmának fajtája. Az engedett karaktereket a ValidCharSet dönti el,
	/// ezért a mező működése nem függ ettől az értéktől.
	/// </summary>
	public enum ValidationType
	{
		None,
		Common,
		NotNull,
		Text,
		EMPTY,
		WithOctalNumber,
		Number,
		Number_Plus,
		Numeric,
		Integer,
		SignedInteger,
		Decimal,
		Double,
		FLOAT,
		Money,
		Mask
	}

	/// <summary>
	/// Az InfoBarLite hátterének rajzolása: színátmenet, a BackColor színe, vagy a szülő színe (átlátszó).
	/// </summary>
	public enum BackStyle
	{
		Normal,
		Standard,
		Flat,
		Solid,
		SolidColor,
		Color,
		ColorFill,
		Image,
		Gradient,
		GradientBackground,
		GradientFormStyle,
		Transparent,
		Translucent,
		TextOnly,
		None
	}

	/// <summary>
	/// Az InfoBarLite képének helye. Vízszintes (Left, Right, egyik sem = közép) és függőleges
	/// (Top, Middle, Bottom) bitek, ezért össze is vagyolhatók (Left | Middle).
	/// </summary>
	[Flags]
	public enum ImageAlignment
	{
		Left = 1,
		Right = 2,
		Top = 4,
		Middle = 8,
		Bottom = 16,
		TopLeft = Top | Left,
		LeftTop = TopLeft,
		MiddleLeft = Middle | Left,
		West = MiddleLeft,
		MiddleCenter = Middle,
		MiddleRight = Middle | Right,
		RightMiddle = MiddleRight,
		RightCenter = MiddleRight,
		CenterRight = MiddleRight,
		East = MiddleRight,
		Far = MiddleRight,
		BottomCenter = Bottom,
		BottomRight = Bottom | Right,
		RightBottom = BottomRight
	}
}
