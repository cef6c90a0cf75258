/*
 * Hands out random first names from a fixed built-in list, without repeating a name until the
 * used-name record is cleared. On Awake the array is copied into the Names list, and GenarateName
 * draws from that list. Each name it returns is remembered in listNameUsed, and later draws skip
 * those names. ClearName empties that memory so every name can be drawn again. LoadNames must run
 * before the first draw, and at least one name in Names must still be unused for a draw to finish.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Obfuscator.Attribute.DoNotObfuscateClass]
[Obfuscator.Attribute.DoNotObfuscateMethodBody]
public class ListName : MonoBehaviour {
    /// <summary>
    /// This is the source pool. It is only read by LoadNames, which copies it into Names, so
    /// editing this array changes which names can be generated.
    /// </summary>
    private string[] NameArray = new string[]{
        "Sheilah","Shonda","Kandy","Jacqueline","Cruz","Lahoma","Magdalen",
        "Davida","Herb","Tabatha","Shan","Josephina","Maria","Emerson",
        "Chadwick","Cedrick","Bryce","Devona","Melodi","Cleta","Kaley",
        "Kathi","Ophelia","Felipe","Veronica","Jerrold","Margurite","Kenton",
        "Tinisha","Marline","Raylene","Migdalia","Norman","Krista",
        "Jacelyn","Antonetta","Terrie","Loma","Olene","Agustina","Jennefer",
        "Sybil","Fredric","Elsie","Kyung","Gary","Nam","Jamee","Clair",
        "Georgianna","Henrietta","Nathaniel","Stephen","Gregg","Patricia",
        "Stewart","Jennifer","Ignacio","Mitchell","Leo","Marion",
        "Darren","Dwight","Johnathan","Katrina","Cornelius","Jeff","Charlie",
        "Toni","Paula","Muriel","Alexander","Emily","Kristina","Ray",
        "Andrew","Lonnie","Ramona","Misty","Crystal","Cary","Fannie",
        "Guadalupe","Adam","Joyce","Marvin","Wendy","Molly","Ashley",
        "Kathleen","Randal","Jimmy","Herman",
        "Antoinette","Clarence","Rosa","Darlene","Jake","Leon","Luke","Maurice",
        "Ron","Susie","Shawn","Geoffrey","Debbie","Irma","Sean","Sheryl",
        "Tom","Melvin","Greg","Conrad","Tracey","Jeffrey",
        "Ken","Wendell","Wilfred","Carolyn","Dwayne","Mae","Sylvia","Lionel",
        "Anne","Doreen","Pedro","Wayne","Willie","Lance","Jaime","Samantha",
        "Theresa","Geneva","Marjorie","Marlon","Sophie","Warren","Raul","Doyle",
        "Alvin","Curtis","Ruby","Ivan","Holly","Catherine","Jodi","Aaron",
        "Elizabeth","Hattie","Moses","Derek","Traci","Michele",
        "Cindy","Elaine","Mathew","Brandi",
        "Kevin","Judith","Dianna","Mandy","Cory","Gerald","Amy",
        "Omar","Sarah","Lucia","Milton","Jessie","Karen","Jonathon","Erica","Ed",
        "Rebecca","Cheryl","Vivian","Luz","Christine","Rickey","Laurence","Dominick",
        "Tomas","Delores","Ellis","Ollie","Marlene",
        "Jeremiah","Jerry","Belinda","Kellie","Richard","Darnell",
        "Clint","Madeline","Eloise","Shelley",
        "Lewis","Harriet","Damon",
        "Sherri","May","Yolanda","Shelia","Whitney","Ronald","Pat","Vicky",
        "Ramon","Janie","Randolph","Edgar","Fernando","Paulette","Guy","Noah","Elvira",
        "Florence","Archie",
        "Trevor","Gertrude","Lester","Faye","Abel","Daniel",
        "Leigh",
        "Isabel","Sue","Brenda",
        "Nicole","Scott","Yvonne",
        "Robyn","Wilbur",
        "Terry","Kay",
        "Marsha","Chad","Kathryn","Bryant","Francisco",
        "Deanna",
        "Jennie","Terri","Jasmine","Olivia",
        "Johnnie","Lillie","Bessie","Carole",
        "April","Maggie","Christy","Jeannette","Kendra","Nicolas","Paul","Elena","Keith",
        "Chester","Walter","Dean","Christopher","Carmen","Fred","Janet","Arlene",
        "Tami","James","Micheal","Wanda","Julius","Sophia","Delia","Shirley","Jessica",
        "Roderick","Grace","Hannah","Pablo","Jeremy","Lois","Virgil",
        "Anna",
        "Lee","Nancy","Gilberto","Stacy",
        "Laurie","Barbara","Bernadette","Nora","Tommy","Annie","Robert",
        "Erma","Rochelle","Emma","Robin","Christie",
        "Sandra","Cedric","Forrest","Leah","Donald",
        "Cynthia","Shane","Gloria","Dallas","Glenda","Lawrence","Susan","Karl","Armando",
        "Bonnie","Kenneth","Loretta","Bruce","Frank",
        "Ebony","Winifred","Ada","Bridget","Darla","Clark","Rosemary","Alfonso",
        "Evelyn","Hugo","Tiffany",
        "Stanley","Gene","Blanca","Jonathan","Angelica","Tara","Grady","Blanche",
        "Rita","Gregory","Lydia","Dewey","Rolando","Shari","David",
        "Juanita","Shaun","Casey","Jeanne","Alberta","Angel","Carroll","Byron","Joann","Vickie",
        "Regina","Ernestine","Joy","Suzanne","Sharon","Hilda","Domingo","Lucy","Marilyn",
        "Hector","Eugene","Phil","Patsy","Amber","Lana","Preston","Daisy","Victoria",
        "Gwen","Kristen","Gwendolyn","Rose",
        "Pauline","Velma","Erick","Gayle",
        "Juana","Marie","Alonzo","Donnie",
        "Justin","Alan","Phyllis","Merle",
        "Alicia","Garry","Kirk",
        "Joshua","Roger","Benny","Kari",
        "Elias","Israel","Lorraine","Jamie",
        "Esther","Noel","Randall","Elbert","Sonya","Margarita",
        "Enrique","Drew",
        "Gerard","Ann",
        "Amelia","Julian","Adrienne",
        "Alexis","Ben","Jim","Opal",
        "Genevieve","Melba","Caleb","Peter","Alfred",
        "Ryan","Roberta","Annette","Alex","Earnest",
        "Miguel","Frederick","Lula",
        "Brooke","Rachael","Michael",
        "Edmund","Chelsea","Megan","Lela",
        "Lauren","Francis","Kerry",
        "Timmy","Jay","Everett","Roosevelt","Terrence","Rex","Jerald",
        "Colleen","Janis",
        "Eunice","Cristina","Patty",
        "Myrtle","Emanuel","Toby","Nathan","Malcolm","Taylor","Judy","Shannon",
        "Candice","Myron","Spencer","Lynn","Tamara","Cody","Melissa","Daryl","Clay",
        "Kurt","Billy","Heather","Eddie","Jimmie","Tommie",
        "Chris","Rudy","Wade","Felix","Brian",
        "Sheila","Martin","Carrie","Amos",
        "Floyd","Reginald","Myra","Louise","Claudia",
        "Kim","Alyssa","Ginger","Joanna",
        "Desiree","Kelley","Faith",
        "Manuel","Stephanie","Todd","Freddie","Orville",
        "Heidi","Jody","Bertha",
        "Lucille","Brent","Kara","Terence",
        "Beatrice","Rosalie",
        "Eleanor","Melody",
        "Mike","Wm","Kelly","Geraldine",
        "Natalie","Violet","Tabitha","Samuel","Claire","Neal"
    };
    
    /// <summary>
    /// This is the working pool that GenarateName picks from. It is empty until LoadNames fills it,
    /// and a second LoadNames call would append every name again, doubling each one's chance of
    /// being drawn.
    /// </summary>
    private List<string> Names = new List<string>();
    
    /// <summary>
    /// These are the names already returned since the last ClearName. GenarateName checks
    /// candidates against this list and appends each name it returns.
    /// </summary>
    private List<string> listNameUsed = new List<string>();
    /// <summary>
    /// The names are appended in array order, so list indices match array indices when this runs
    /// once on an empty list.
    /// </summary>
    public void LoadNames(){
        for (int i = 0; i<NameArray.Length;i++){
            Names.Add(NameArray[i]);
        }
    }
    
    /// <summary>
    /// The method keeps drawing uniformly from Names until it hits a name not in listNameUsed,
    /// records that name and returns it. The integer overload of Random.Range excludes the upper
    /// bound. With 300 names, for example, it yields 0 to 299, so every index is valid. With an
    /// empty Names list, Range(0, 0) returns 0 and the indexer throws.
    /// </summary>
    public string GenarateName(){
        string Name = string.Empty;
        // Because the pick is retried rather than taken from the unused names, draws get slower as
        // more names are used. The loop only ends once an unused name exists.
        do{    
            int nameNumber = UnityEngine.Random.Range(0,Names.Count);
            Name = Names[nameNumber];
        }while(listNameUsed.Contains(Name));
        // Recording the name here is what keeps later calls from returning it again.
        listNameUsed.Add(Name);
        return Name;
    }
    
    /// <summary>
    /// After this call, any name, including ones already handed out, can be returned again.
    /// </summary>
    public void ClearName(){
        listNameUsed.Clear();
    }
    /// <summary>
    /// The pool is filled in Awake so it is ready before other components call GenarateName from
    /// Start or later.
    /// </summary>
    void Awake(){
        LoadNames();
    }
}
