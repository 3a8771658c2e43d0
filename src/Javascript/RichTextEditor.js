<script type="text/javascript">
// Client script of the RichTextEditor control, registered once a page by RegisterClientScriptBlock.

// the edit area that last held the selection, for the commands that are not given a button
var lastEditArea = null;
document.onselectionchange = saveSelection;

// One editor of the page, as the page's objects array declares it
function RichTextEditor(id, divId)
{
	this.id = id;
	this.divId = divId;
}

// Copies each editor's HTML into its hidden field, so that it is posted back
function copyText()
{
	for (var i = 0; i < objects.length; i++)
	{
		var divId = objects[i].divId;
		var textArea = document.getElementById(divId + '_ta');
		var hidden = document.getElementById(divId + '_txt');
		if (textArea.style.display != 'none')
			hidden.value = textArea.value;
		else
			hidden.value = document.getElementById(divId).innerHTML;
	}
}

// Returns the edit area that holds node, or null
function findEditArea(node)
{
	while (node != null && node.className != 'editArea')
		node = node.parentNode;
	return node;
}

// Returns the edit area of the editor that a button or dropdown belongs to
function getEditArea(element)
{
	while (element.className != 'editor')
		element = element.parentNode;
	return document.getElementById(element.id + '_Div');
}

// Keeps the selection of an edit area, so that a button or a dropdown that takes the focus still reaches it
function saveSelection()
{
	var selection = window.getSelection();
	if (selection.rangeCount == 0)
		return;
	var editArea = findEditArea(selection.getRangeAt(0).commonAncestorContainer);
	if (editArea != null)
	{
		editArea.savedRange = selection.getRangeAt(0).cloneRange();
		lastEditArea = editArea;
	}
}

// Gives the focus back to an edit area, with the selection that it last had
function restoreSelection(editArea)
{
	editArea.focus();
	if (editArea.savedRange != null)
	{
		var selection = window.getSelection();
		selection.removeAllRanges();
		selection.addRange(editArea.savedRange);
	}
}

// Runs one of the browser's editing commands on the selection of an edit area
function runCommand(editArea, command, value)
{
	restoreSelection(editArea);
	document.execCommand(command, false, value);
}

function callFormatting(command, button)
{
	var value = null;
	if (command == 'CreateLink')
	{
		value = prompt('Address of the link:', '');
		if (value == null || value == '')
			return;
	}
	runCommand(getEditArea(button), command, value);
}

function changeForeColour()
{
	var colour = prompt('Text colour (a name or #rrggbb):', '');
	if (colour != null && colour != '' && lastEditArea != null)
		runCommand(lastEditArea, 'ForeColor', colour);
}

function changeBackColour(button)
{
	var colour = prompt('Background colour (White, #rrggbb or rrggbb):', '');
	if (colour == null)
		return;
	if (/^[0-9a-f]{6}$/i.test(colour))
		colour = '#' + colour;
	if (!/^#[0-9a-f]{6}$/i.test(colour) && colour.toUpperCase() != 'WHITE')
		return;
	var editArea = getEditArea(button);
	editArea.style.backgroundColor = colour;
	document.getElementById(editArea.id + '_bgColor').value = colour;
}

function insertTable(button, resourcesUrl)
{
	var rows = parseInt(prompt('Rows:', '2'), 10);
	if (!(rows > 0))
		return;
	var columns = parseInt(prompt('Columns:', '2'), 10);
	if (!(columns > 0))
		return;
	var html = '<table border="1">';
	for (var i = 0; i < rows; i++)
	{
		html += '<tr>';
		for (var j = 0; j < columns; j++)
			html += '<td>&nbsp;</td>';
		html += '</tr>';
	}
	runCommand(getEditArea(button), 'InsertHTML', html + '</table>');
}

function insertImage(button, resourcesUrl)
{
	var address = prompt('Address of the image:', '');
	if (address != null && address != '')
		runCommand(getEditArea(button), 'InsertImage', address);
}

function insertDate(button)
{
	runCommand(getEditArea(button), 'InsertText', new Date().toLocaleDateString());
}

function about(resourcesUrl)
{
	alert('RichTextEditor: a rich text editor control for ASP.NET pages.');
}

function setFont(name, select)
{
	if (select.selectedIndex > 0)
		runCommand(getEditArea(select), 'FontName', name);
}

function setFontSize(size, select)
{
	if (select.selectedIndex > 0)
		runCommand(getEditArea(select), 'FontSize', size);
}

function setHeader(value)
{
	if (value.indexOf('Heading ') == 0 && lastEditArea != null)
		runCommand(lastEditArea, 'FormatBlock', '<h' + value.substring(8) + '>');
}

function selectStyle(select)
{
	if (select.selectedIndex == 0)
		return;
	var editArea = getEditArea(select);
	restoreSelection(editArea);
	var range = window.getSelection().getRangeAt(0);
	var span = document.createElement('span');
	span.className = select.options[select.selectedIndex].value;
	span.appendChild(range.extractContents());
	range.insertNode(span);
}

// Set as document.onkeydown: Enter in an edit area inserts a br instead of a new paragraph
function cr(e)
{
	if (!e)
		e = window.event;
	if (e.keyCode != 13 || findEditArea(e.target || e.srcElement) == null)
		return true;
	document.execCommand('InsertLineBreak', false, null);
	return false;
}
</script>
