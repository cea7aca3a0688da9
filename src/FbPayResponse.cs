/// <summary>
/// Describes an error code and message, and separately a payment response with id, amount,
/// currency, quantity, status and signed request.
/// </summary>
public class FbError {
	public FbError() {}
	public int error_code { get; set; }
	public string error_message { get; set; }
}

public class FbPayResponse {
	public FbPayResponse() {
	}

	public long payment_id { get; set; }
	public double amount { get; set; }
	public string currency { get; set; }
	public string quantity { get; set; }
	public string request_id { get; set; }
	public string status { get; set; }
	public string signed_request { get; set; }
}
