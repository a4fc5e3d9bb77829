/*
 * Result whose constructor pre-creates motivo so handlers can fill it directly.
 */
namespace Altelio{
	public class MotivoRetrasoResponse : AltelioResponse{
        public Motivo motivo;

        public MotivoRetrasoResponse() : base()
        {
            this.motivo = new Motivo();
        }
		
	}
}
