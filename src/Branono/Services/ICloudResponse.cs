/*
 * Pairs a cloud request with its JSON response.
 */
using Boomlagoon.JSON;

namespace Branono.Services
{
	public interface ICloudResponse
	{
		JSONObject Response { get; set; }
		ICloudRequest Request { get; set; }
	}
}
