/*
 * Spawns four enemies at this object's position from the prefabs Enemies/4in1_0 to 4in1_3. Each
 * gets an independently random colour of Red, Blue or Purple. The colour is carried only in the
 * clone's name, as Mini4in1_ followed by the colour and (Clone). Each clone is put on layer 10
 * with the EnemiesTag tag.
 */
using UnityEngine;

public class CreateMini4in1s : MonoBehaviour {

	public CreateMini4in1s(){}
	
	internal void CreateMinis(){		
	  // Integer Random.Range excludes 3, so colorNr is 0, 1 or 2 and exactly one branch sets
	  // mainColor.
	  int colorNr = Random.Range(0 , 3);	  	  
	  string mainColor = null;
	  if(colorNr == 0){
	    mainColor = "Red";
	  }  	  
	  if(colorNr == 1){
	    mainColor = "Blue";
	  }	  
	  if(colorNr == 2){
	    mainColor = "Purple";
	  }
      
	  //spawn new enemy
      GameObject newEnemy = Instantiate(Resources.Load( "Enemies/4in1_0")) as GameObject; 
      newEnemy.name =  "Mini4in1_"+mainColor+"(Clone)"; 
      newEnemy.transform.position = this.transform.position;                          
      // Layer and tag are set on the root only, and children keep the prefab's values.
      newEnemy.layer = 10; 
      newEnemy.tag = "EnemiesTag";
      
      
       
      
      
      
      
      
      // Drawn again for each clone, so the four colours can repeat or differ.
      colorNr = Random.Range(0 , 3);	  	  
	  string mainColor1 = null;
	  if(colorNr == 0){
	    mainColor1 = "Red";
	  }  	  
	  if(colorNr == 1){
	    mainColor1 = "Blue";
	  }	  
	  if(colorNr == 2){
	    mainColor1 = "Purple";
	  }
	  
	  //spawn new enemy
      GameObject newEnemy1 = Instantiate(Resources.Load( "Enemies/4in1_1")) as GameObject; 
      newEnemy1.name = "Mini4in1_"+mainColor1+"(Clone)";    
      newEnemy1.transform.position = this.transform.position;                          
      newEnemy1.layer = 10;
      newEnemy1.tag = "EnemiesTag"; 
      
      
      
      
      
      
      
      
      colorNr = Random.Range(0 , 3);	  	  
	  string mainColor2 = null;
	  if(colorNr == 0){
	    mainColor2 = "Red";
	  }  	  
	  if(colorNr == 1){
	    mainColor2 = "Blue";
	  }	  
	  if(colorNr == 2){
	    mainColor2 = "Purple";
	  }
	  
	  //spawn new enemy
      GameObject newEnemy2 = Instantiate(Resources.Load( "Enemies/4in1_2")) as GameObject; 
      newEnemy2.name = "Mini4in1_"+mainColor2+"(Clone)";    
      newEnemy2.transform.position = this.transform.position;                          
      newEnemy2.layer = 10;
      newEnemy2.tag = "EnemiesTag";
      
      
      
      
      
      
      
      
      
      
      colorNr = Random.Range(0 , 3);	  	  
	  string mainColor3 = null;
	  if(colorNr == 0){
	    mainColor3 = "Red";
	  }  	  
	  if(colorNr == 1){
	    mainColor3 = "Blue";
	  }	  
	  if(colorNr == 2){
	    mainColor3 = "Purple";
	  }
	  
	  GameObject newEnemy3 = Instantiate(Resources.Load( "Enemies/4in1_3")) as GameObject; 
      newEnemy3.name = "Mini4in1_"+mainColor3+"(Clone)";     
      newEnemy3.transform.position = this.transform.position;                          
      newEnemy3.layer = 10;                 
      newEnemy3.tag = "EnemiesTag";          
	}	
}
