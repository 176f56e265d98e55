/*
 * Exposes the input-type rules to callers by creating a fresh HLInputTypeRules object on every
 * call and returning its result unchanged, so no state is held between calls. Deriving from
 * MarshalByRefObject lets code in another application domain use an instance by reference.
 */
using System;
namespace BusinessFacade.His.Doctor
{
    public class HLInputTypeFacade:MarshalByRefObject
    {
        public System.Data.DataTable FindAll()
        {

            BusinessRules.His.Doctor.HLInputTypeRules theHLInputType
                                    = new BusinessRules.His.Doctor.HLInputTypeRules();
            return theHLInputType.FindAll();
        }

        public int insert(string content, string pym, string zjm, string mark)
        {
            BusinessRules.His.Doctor.HLInputTypeRules thehlinputtype
                                    = new BusinessRules.His.Doctor.HLInputTypeRules();
            // The int from the rules layer is returned as it is, and any exception from it reaches
            // the caller unwrapped, unlike the wrapping done in the other facades here.
            return thehlinputtype.insertResult(content, pym, zjm, mark);
        }

        public int update(string content, string pym, string zjm, string mark, int typeid)
        {
            BusinessRules.His.Doctor.HLInputTypeRules thehlinputtype
                                    = new BusinessRules.His.Doctor.HLInputTypeRules();
            return thehlinputtype.updateResult(content, pym, zjm, mark, typeid);
        }

        public int delete(int typeid)
        {
            BusinessRules.His.Doctor.HLInputTypeRules thehlinputtype
                                    = new BusinessRules.His.Doctor.HLInputTypeRules();
            return thehlinputtype.deleteResult(typeid);
        }
    }
}
