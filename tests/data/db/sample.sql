-- 2 groups of 2 libraries of 6 genes.
insert into LibraryInfo values (1,'liver_a','human','tag','liver, first'),(2,'liver_b','human','tag','liver, second'),(3,'brain_a','human','tag','brain, first'),(4,'brain_b','human','tag','brain, second');
insert into Groups values ('liver',1,'S1'),('liver',2,'S1'),('brain',3,'S2'),('brain',4,'S2');
insert into ExpressionValues select l, 'TAG' || g, l * 10 + g from generate_series(1,4) l, generate_series(1,6) g;
insert into PhenotypeRelationships values ('tag','description','TAG1','albumin'),('tag','description','TAG2','actin'),('tag','go','TAG1','GO:0005615'),('tag','go','TAG2','0005623');
-- A fifth library with two of the genes only.
insert into ExpressionValues values (5,'TAG1',51),(5,'TAG2',52);
insert into urlref values ('tag','http://tags.example/?id=','');
