/*
 * Defines ClientEventHander, a void callback taking one ClientInfo argument.
 */
namespace BusinessFacade.His {
	public delegate void ClientEventHander(ClientInfo info);

}
