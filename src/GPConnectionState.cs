/// <summary>
/// STATE_UNCONFIGURED is 0 and the default. Values rise toward STATE_CONNECTED, which is 3.
/// </summary>
public enum GPConnectionState
	{
		/**
     * Connection to the service is unconfigured.
     */
		STATE_UNCONFIGURED = 0,
		
		/**
     * Service is disconnected.
     */
		STATE_DISCONNECTED = 1,
		
		/**
     * Connection to the service is connecting.
     */
		STATE_CONNECTING = 2,
		
		/**
     * Connection to the service is connected.
     */
		STATE_CONNECTED = 3
	}
