/*
 * Loads page content from an address, or from HTML markup with a base address, and keeps the
 * returned bytes, text and last response. LoadAsync chooses the source, stores the results, keeps
 * a failure in the error field and remembers the coordinates it was called with.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class PageLoader
{
	private byte[] buffer;

	private LoadedPdfDocument document;

	private FormXObject contentStream;

	private float zoom;

	private ResponseData responseData;

	private Task task;

	private float lastX;

	private float lastY;

	private byte[] resultData;

	private string resultText;

	private ResponseData lastResponse;

	private Exception error;

	private List<PendingItem> pendingItems;

	private readonly RequestOptions options;

	internal PageLoader(RequestOptions options)
	{
		this.options = options;
	}

	/// <summary>
	/// An address is used when the options give a non-empty one. Otherwise the HTML is sent
	/// together with its base address. Cancellation returns at once and leaves lastX and lastY
	/// unchanged. Success and handled failures both record x and y.
	/// </summary>
	internal async Task LoadAsync(float x, float y, CancellationToken token)
	{
		try
		{
			ApiClient client = CreateClient(x, y);
			ResponseInfo response;
			if (string.IsNullOrEmpty(options.GetAddress()))
			{
				response = await client.WorkingDirectory(options.GetHtml(), options.GetBaseAddress(), token).ConfigureAwait(false);
			}
			else
			{
				response = await client.WorkingDirectory(options.GetAddress(), token).ConfigureAwait(false);
			}
			resultData = response.GetData();
			resultText = response.GetText();
			lastResponse = client.GetResponse();
		}
		catch (OperationCanceledException)
		{
			return;
		}
		catch (Exception ex) when (options.GetContext().GetErrorHandler().Handle(ex))
		{
			// This is reached only when the error handler accepts the exception in the filter, so
			// the original exception is kept.
			error = ex;
		}
		catch (Exception ex)
		{
			// Any other exception is wrapped as an HtmlSectionFailed error that carries the
			// original message, and then passed to the handler.
			error = options.GetContext().GetErrorHandler().Handle(options.GetContext().CreateError(ErrorCode.HtmlSectionFailed, new object[] { ex.Message }));
		}
		lastX = x;
		lastY = y;
	}
	/// <summary>
	/// A client for an area x points wide and y points high: the engine's page is the area, with
	/// no margins, and its viewport is as wide as the area (4/3 px per pt), scaled by the zoom
	/// when one is set.
	/// </summary>
	private ApiClient CreateClient(float x, float y)
	{
		return BundleLoader.CreateClient(x, y, true, zoom, false);
	}
}
