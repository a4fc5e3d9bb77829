/*
 * Result whose parteRevision stays null until ParteRevisionHandler sees the root close.
 */
namespace Altelio{
	public class ParteRevisionResponse : AltelioResponse{		
		public ParteRevisionWS parteRevision;
	}
}
