/*
 * Abstract base that requires a non-null cdg configuration and leaves building a positioned item
 * from a dpk context to subclasses.
 */
using System;

#pragma warning disable
internal abstract class ConfigSource
{
	private cdg source;

	protected bool isConfigured;

	public ConfigSource(cdg configuration)
	{
		if (configuration == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| FhhmjNncghKla6æg");
		}
		source = configuration;
	}

	protected abstract PositionedItem BuildResult(dpk context);
}
