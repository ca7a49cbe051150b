/*
 * A URI link action over a rectangle whose text lives in a TextHolder; that holder also receives
 * every assigned Action, and each setter raises OnPropertyChanged with the property name.
 */
using System;

internal sealed class UriLink : LinkAnnotationBase
{
	private TextHolder uriHolder = new TextHolder();

	public string Uri
	{
		get
		{
			return uriHolder.GetText();
		}
		set
		{
			if (value == null)
			{
				throw new NullReferenceException("A null input that is not allowed");
			}
			// The holder is written only when the text differs, but OnPropertyChanged("Uri") still runs when it
			// is unchanged.
			if (uriHolder.GetText() != value)
			{
				uriHolder.SetText(value);
			}
			OnPropertyChanged("Uri");
		}
	}

	public override ElementBase Action
	{
		get
		{
			return base.Action;
		}
		set
		{
			base.Action = value;
			uriHolder.SetNext(value);
			OnPropertyChanged("Action");
		}
	}

	public UriLink(Rect c)
		: base(c)
	{
	}

	public UriLink(Rect c, string x)
		: base(c)
	{
		if (x == null)
		{
			throw new NullReferenceException("A null input that is not allowed");
		}
		Uri = x;
	}
}
