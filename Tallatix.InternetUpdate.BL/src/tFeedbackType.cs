[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
public enum tFeedbackType {
    
    SybaseConversionFeedback,
    
    SybaseValidationFeedback,
    
    ImportToProFeedback,
    
    ElsterFeedback,
    
    LisaFeedback,
}
