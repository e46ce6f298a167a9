Cuanto sabes de historia?|market://details?id=com.example.cuanto.sabes.historia
Cuanto sabes de ciencias?|market://details?id=com.example.cuanto.sabes.ciencias
Cuanto sabes de geografia?|market://details?id=com.example.cuanto.sabes.geografia
